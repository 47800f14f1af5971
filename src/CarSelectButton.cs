/*
 * Holds one car's prices, stats and model, and keeps its locked state in PlayerPrefs under carName
 * (1 unlocked, 0 locked). A locked car is drawn black with dimmed lights and stays still; an
 * unlocked one spins in Update.
 */
using UnityEngine;
using Holoville.HOTween;
public class CarSelectButton : MonoBehaviour {
	public string carName = "car";
	public int needMoney = 1000;
	public float needRealMoney = 1.99f;
	public string needRealMoneyKey;
	public float speed = 0.1f;
	public float deFense = 0.4f;
	public float hp = 0.5f;
	public GameObject carModel;
	public Renderer carModelRender;
	
	public float carRotationSpeed = 5;
	
	public LensFlare[] carlights;
	
	public bool islock;
	// Use this for initialization
	void Start () {
		// With no saved unlock, the inspector value of islock decides and is written back; a saved
		// 1 always wins over the inspector.
		if(PlayerPrefs.GetInt(carName,0)==0)
		{
			if(islock == false)
			{
				PlayerPrefs.SetInt(carName,1);
			}	
			else
			{
				PlayerPrefs.SetInt(carName,0);
			}
		}
		else
		{
			islock = false;
		} 
		if(carModelRender == null)
		{
			// Falls back to the carModel renderer when none is set in the inspector.
			carModelRender = carModel.renderer; 
		}
		if(islock)
		{
			for(int i = 0; i < carlights.Length ; i++)
			{
				 carlights[i].brightness = 0;
			}
			// The black colour and _white 0.5 make a locked car a silhouette; UnLock undoes both.
			carModelRender.material.SetColor("_Color",new Color(0,0,0,1));
			carModelRender.material.SetFloat("_white",0.5f);
		}
	}
	
	public void UnLock()
	{
        // Saving first keeps the unlock across sessions even though the visuals are only in
        // memory.
        PlayerPrefs.SetInt(carName, 1);
        islock = false;
        carModelRender.material.SetColor("_Color", new Color(1, 1, 1, 1));
        carModelRender.material.SetFloat("_white", 0);
        for (int i = 0; i < carlights.Length; i++)
        {
            HOTween.To(carlights[i], 0.5f, new TweenParms().Prop("brightness", 0.3f));
        }
	}
	
	
	
	
	// Update is called once per frame
	void Update () {
		if(!islock)
		{
			carModel.transform.Rotate(0,0,carRotationSpeed*Time.deltaTime);
		}
	} 
    public void ResetRotation()
    {
        // Keeps x and y and sets z to -40, the same axis Update spins, so each newly shown car
        // starts facing the same way.
        carModel.transform.localEulerAngles = new Vector3(carModel.transform.localEulerAngles.x, carModel.transform.localEulerAngles.y, -40);
    }
}
