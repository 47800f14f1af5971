// Stand-in for the DOTween plug-in (DG.Tweening), a small replacement: DelayedCall only.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOVirtual
	{
		// Calls back after that many seconds of game time.
		public static void DelayedCall(float delay, Action callback)
		{
			float left = delay;
			Engine.AddJob(() =>
			{
				left -= Time.deltaTime;
				if (left > 0) return true;
				callback();
				return false;
			});
		}
	}
}
