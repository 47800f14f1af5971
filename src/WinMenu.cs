/*
 * Runs the level-win screen. ShowInfo scores the run against the mission's time, accident and
 * damage goals, saves unlocks, wins and stars in PlayerPrefs, and credits coins. It then starts a
 * timed chain through Invoke: info1, info2, info3 and Hit each show one stat line or star and
 * schedule the next step. Hit pops the reward panels, and a second later the level goes to the
 * rating handler, whose callback rateOver shows rateOverObj. The steps share state through iss,
 * starSound, rewardvalue and starsRewardValue, so ShowInfo must run first.
 */
using UnityEngine;
using Holoville.HOTween;
using WelbeVel.Rateme;

public class WinMenu : MonoBehaviour
{
    public EasyFontTextMesh[] levelinfotxt;

    public EasyFontTextMesh rewardtxt;

    public tk2dSprite[] stars;
    /// <summary>
    /// Entries 0, 1 and 2 are set to 1 when the time, accident and damage goals are met, in that
    /// order; the later steps read them to light stars and tint missed lines red, so the array
    /// needs at least three entries.
    /// </summary>
    public int[] iss;
    public string info = "T";
    int starSound = 1;
    public Transform hit;

    public Transform starBonusParent;
    /// <summary>
    /// Coins per star earned for the first time; at 15000, two new stars give 30000.
    /// </summary>
    public int starRward = 15000;
    public float starsRewardValue;

    public EasyFontTextMesh starGradeCounttxt;
    public EasyFontTextMesh starGradeRatiotxt;
    public EasyFontTextMesh starGradeTotalBonustxt;

    public int oldStarsGrade;
    /// <summary>
    /// Incremented once per first-time star in ShowInfo and shown as the star count on the bonus
    /// panel.
    /// </summary>
    public int newStarsGrade;

    /// <summary>
    /// Money of the mission's first win; stays 0 when the level was won before.
    /// </summary>
    public int rewardvalue;

    public TweenScale2[] rateOverObj;

    void Start()
    {
    }

    public void ShowInfo()
    {
        for (int i = 0; i < rateOverObj.Length; i++)
        {
            // Collapses at once, so these stay hidden until rateOver scales them back.
            rateOverObj[i].DoChangeScale(Vector3.zero, 0);
        }
        rewardvalue = 0;

        for (int i = 0; i < stars.Length; i++)
        {
            // Every star starts dimmed; info1 to info3 whiten only earned ones.
            stars[i].color = new Color(0.3f, 0.3f, 0.3f);
        }
        // Unlocks the next level's key unless this is the last level.
        if (Main.Sington().nowLevel < Main.Sington().TotalLevelCount && PlayerPrefs.GetInt("Level" + (Main.Sington().nowLevel + 1), 0) == 0)
        {
            PlayerPrefs.SetInt("Level" + (Main.Sington().nowLevel + 1), 1);
        }

        starsRewardValue = 0;

        // The "haswin" key makes mission money a one-time reward; later wins leave rewardvalue at
        // 0.
        if (PlayerPrefs.GetInt("Level" + Main.Sington().nowLevel + "haswin", 0) == 0)
        {
            PlayerPrefs.SetInt("Level" + Main.Sington().nowLevel + "haswin", 1);
            rewardvalue += GameRunCtrl.GetSingle().mission.money;
        }
        // The cast truncates, so 100.9 s counts as 100 and meets a bestTime of 100. Coins come
        // only if this star's key was unset, but iss is marked on every qualifying run.
        if ((int)GameRunCtrl.GetSingle().gametime <= GameRunCtrl.GetSingle().mission.bestTime)
        {
            if (PlayerPrefs.GetInt("Level" + Main.Sington().nowLevel + "Star" + 1, 0) == 0)
            {
                starsRewardValue += starRward;
                newStarsGrade += 1;
            }
            PlayerPrefs.SetInt("Level" + Main.Sington().nowLevel + "Star" + 1, 1);
            iss[0] = 1;
        }
        if (GameRunCtrl.GetSingle().hircarTims <= GameRunCtrl.GetSingle().mission.bestAccidant)
        {
            if (PlayerPrefs.GetInt("Level" + Main.Sington().nowLevel + "Star" + 2, 0) == 0)
            {
                starsRewardValue += starRward;
                newStarsGrade += 1;
            }
            PlayerPrefs.SetInt("Level" + Main.Sington().nowLevel + "Star" + 2, 1);
            iss[1] = 1;
        }
        // Lower damage is better, so the star needs GetHurt at or under bestHp.
        if (GameRunCtrl.GetSingle().policeCar.GetHurt() <= GameRunCtrl.GetSingle().mission.bestHp)
        {
            if (PlayerPrefs.GetInt("Level" + Main.Sington().nowLevel + "Star" + 3, 0) == 0)
            {
                starsRewardValue += starRward;
                newStarsGrade += 1;
            }
            PlayerPrefs.SetInt("Level" + Main.Sington().nowLevel + "Star" + 3, 1);
            iss[2] = 1;
        }

        if (rewardvalue > 0)
        {
            // X scale 0 keeps the panel invisible until Hit grows it; coins are credited now, not
            // when shown.
            rewardtxt.transform.parent.localScale = new Vector3(0, 1, 1);
            rewardtxt.Text = "+" + rewardvalue;
            Main.Sington().ChangeCoin(rewardvalue);
            UITweenCtrl.SingTon().Hide("WinPosition1");
        }
        else
        {
            rewardtxt.transform.parent.localScale = new Vector3(0, 0, 0);
            UITweenCtrl.SingTon().Show("WinPosition1");
        }

        if (starsRewardValue > 0)
        {
            // Same pattern as the first-win panel, for the star bonus.
            starBonusParent.localScale = new Vector3(0, 1, 1);

            starGradeCounttxt.Text = "x" + newStarsGrade;
            starGradeRatiotxt.Text = "x" + starRward;
            starGradeTotalBonustxt.Text = "+" + starsRewardValue.ToString();

            Main.Sington().ChangeCoin((int)starsRewardValue);

            UITweenCtrl.SingTon().Hide("WinPosition2");
        }
        else
        {
            starBonusParent.localScale = Vector3.zero;
            UITweenCtrl.SingTon().Show("WinPosition2");
        }

        // Cleared so each stat line starts blank before its tween writes the text.
        levelinfotxt[0].Text = " ";
        levelinfotxt[1].Text = " ";
        levelinfotxt[2].Text = " ";
        // Goals not met get red text; met ones keep their colour.
        if (iss[0] == 0)
        {
            levelinfotxt[0].FontColorTop = Color.red;
            levelinfotxt[0].FontColorBottom = Color.red;
        }
        if (iss[1] == 0)
        {
            levelinfotxt[1].FontColorTop = Color.red;
            levelinfotxt[1].FontColorBottom = Color.red;
        }
        if (iss[2] == 0)
        {
            levelinfotxt[2].FontColorTop = Color.red;
            levelinfotxt[2].FontColorBottom = Color.red;
        }

        Main.Sington().Play2DSound("wintext", 1, 1, 0, 0);
        info = "TIME:                    " + ((int)GameRunCtrl.GetSingle().gametime) + "s/" + GameRunCtrl.GetSingle().mission.bestTime + "s";
        HOTween.To(levelinfotxt[0], 0.5f, new TweenParms().Prop("Text", info).Ease(EaseType.Linear));

        // Invoke calls by method name, so renaming info1, info2, info3 or Hit breaks the chain
        // without a compile error.
        Invoke("info1", 0.8f);
    }

    void info1()
    {
        Main.Sington().Play2DSound("wintext", 1, 1, 0, 0);
        info = "ACCIDENT:            " + GameRunCtrl.GetSingle().hircarTims + "/" + GameRunCtrl.GetSingle().mission.bestAccidant;
        HOTween.To(levelinfotxt[1], 0.5f, new TweenParms().Prop("Text", info).Ease(EaseType.Linear));
        if (iss[0] == 1)
        {
            Main.Sington().Play2DSound("start" + starSound, 1, 1, 0, 0);
            // starSound picks the sound "start1", "start2" and so on, in the order the stars light up.
            starSound++;
            stars[0].color = Color.white;
            // Two loops of YoyoInverse go out and back, giving a quick pulse.
            HOTween.To(stars[0], 0.1f, new TweenParms().Prop("scale", new Vector3(1f, 1f, 1f)).Loops(2, LoopType.YoyoInverse));
        }
        Invoke("info2", 0.8f);
    }

    void info2()
    {
        Main.Sington().Play2DSound("wintext", 1, 1, 0, 0);
        info = "DAMAGE:               " + GameRunCtrl.GetSingle().policeCar.GetHurt().ToString("0.00") + "/" + GameRunCtrl.GetSingle().mission.bestHp.ToString("0.00");
        HOTween.To(levelinfotxt[2], 0.5f, new TweenParms().Prop("Text", info).Ease(EaseType.Linear));
        if (iss[1] == 1)
        {
            Main.Sington().Play2DSound("start" + starSound, 1, 1, 0, 0);
            starSound++;
            stars[1].color = Color.white;
            HOTween.To(stars[1], 0.1f, new TweenParms().Prop("scale", new Vector3(1f, 1f, 1f)).Loops(2, LoopType.YoyoInverse));
        }
        Invoke("info3", 0.8f);
    }

    void info3()
    {

        if (iss[2] == 1)
        {
            Main.Sington().Play2DSound("start" + starSound, 1, 1, 0, 0);
            // The last star needs no increment since no later star reads starSound.
            HOTween.To(stars[2], 0.1f, new TweenParms().Prop("scale", new Vector3(1f, 1f, 1f)).Loops(2, LoopType.YoyoInverse));
            stars[2].color = Color.white;
        }
        // A one-second pause, longer than the 0.8 s steps, before the finishing stamp.
        Invoke("Hit", 1);
    }

    void Hit()
    {
        // Starts at eight times size and shrinks to normal in 0.1 s, a stamp effect.
        hit.localScale = new Vector3(8, 8, 8);
        HOTween.To(hit, 0.1f, new TweenParms().Prop("localScale", Vector3.one));

        if (rewardvalue > 0)
        {
            // Grows from a zero X and Y scale to full size over 0.5 s, only if a reward was given.
            rewardtxt.transform.parent.localScale = new Vector3(0, 0, 1);
            HOTween.To(rewardtxt.transform.parent, 0.5f, new TweenParms().Prop("localScale", Vector3.one));
        }

        if (starsRewardValue > 0)
        {
            starBonusParent.localScale = new Vector3(0, 0, 1);
            HOTween.To(starBonusParent, 0.5f, new TweenParms().Prop("localScale", Vector3.one));
        }

        // The delay uses DOTween rather than HOTween; the rating handler gets the level number as
        // a string and calls rateOver when done.
        DG.Tweening.DOVirtual.DelayedCall(1, () =>
            {
                RatemeLevelHandler.GetInstance().CompleteLevel(Main.Sington().nowLevel.ToString(), delegate
                {
                    rateOver();
                });
            });

    }

    public void rateOver()
    {
        Debug.Log("rateOver");
        // Reverses the collapse in ShowInfo, growing each object to full size over 0.5 s.
        for (int i = 0; i < rateOverObj.Length; i++)
        {
            rateOverObj[i].DoChangeScale(Vector3.one, 0.5f);
        }
    }
}
