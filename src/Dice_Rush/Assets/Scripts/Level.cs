using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
/// <summary>
/// The xp and level system.
/// </summary>
public class Level : Singleton<Level>
{
    /// <summary>
    /// The level up animation facing curve
    /// </summary>
    public AnimationCurve levelUpAnCurve;
    /// <summary>
    /// The skill add animation curve
    /// </summary>
    public AnimationCurve skillAddAnim;
    /// <summary>
    /// The skill points text to update.
    /// </summary>
    public Text skillPointsText;
    /// <summary>
    /// The skill icon to show when addeed a skill point
    /// </summary>
    public RectTransform skillIcon;
    /// <summary>
    /// The skill icon start position.
    /// </summary>
    public RectTransform skillStartPos;
    /// <summary>
    /// The skill icon end position.
    /// </summary>
    public RectTransform skillEndPos;
    /// <summary>
    /// Delete the data on start?
    /// </summary>
    public bool deleteSaveData;
    /// <summary>
    /// The sound to play when a skill point is added
    /// </summary>
    public AudioClip skillAddSound;
    /// <summary>
    /// The sound clip to play when level up
    /// </summary>
    public AudioClip levelUpSound;
    /// <summary>
    /// The bar for letting us know how close the next is
    /// </summary>
    public Image bar;
    /// <summary>
    /// The text for showing current level
    /// </summary>
    public Text levelText;
    /// <summary>
    /// The text for showing how much xp we got now and how much is needed for next level
    /// </summary>
    public Text xpText;
    /// <summary>
    /// The on level up event
    /// </summary>
    public UnityEvent onLevelUp;
    /// <summary>
    /// The level of player
    /// </summary>
    public int level { get; private set; }
    /// <summary>
    /// The xp requied to level up next
    /// </summary>
    public int nextLevelXP { get; private set; }
    /// <summary>
    /// the level increment curve
    /// </summary>
    public float levelMultiplier = 2;
    /// <summary>
    /// The initial amout of xp for level up 0->1
    /// </summary>
    public int startXP = 10;

    /// <summary>
    /// Is that level up animation playing?
    /// </summary>
    bool animating;
    /// <summary>
    /// Player's current xp
    /// </summary>
    public int XP { get; private set; }

    int _skillPoints;
    /// <summary>
    /// The player's current skill point
    /// </summary>
    public int skillPoints
    {
        get
        {
            return _skillPoints;
        }
        set
        {
            _skillPoints = value;
            skillPointsText.text = value.ToString();
        }
    }

    /// <summary>
    /// The time count for level up animations
    /// </summary>
    float levelUpAnimTime = 1;
    /// <summary>
    /// Levels up the player, add skillpoints up by this class
    /// </summary>
    public void LevelUp()
    {
        // AddSkillAnim yields before adding points, so the Save below stores the old skill points.
        // The two new ones are saved by a later Save.
        StartCoroutine(AddSkillAnim(2));
        level++;
        onLevelUp.Invoke();
        Save();
        // XP is a running total and is never reset, so the threshold is the cumulative XP for the
        // new level.
        nextLevelXP = GetLevelXP(level);
        UpdateUI();
        AnimateBar();
        Sound.Play(levelUpSound, 1);
    }

    /// <summary>
    /// Plays level up animation
    /// </summary>
    public void AnimateBar()
    {
        levelUpAnimTime = 0;
        animating = true;
    }
    /// <summary>
    /// Pops the skill icon
    /// </summary>
    public void PopSkillIcon()
    {
        // The pop scales the end marker, not the flying icon; Update eases it back to 1.
        RectTransform icon = skillEndPos;
        icon.localScale = icon.localScale + new Vector3(0.3f, 0.3f, 0.3f);
    }

    protected override void OnAwake()
    {
        if (deleteSaveData)
        {
            // Deleted before Load, so the game starts at level 1 with 0 XP and 0 skill points.
            PlayerPrefs.DeleteKey("level");
            PlayerPrefs.DeleteKey("xp");
            PlayerPrefs.DeleteKey("skillPoints");
        }
        skillIcon.gameObject.SetActive(false);
        Load();
    }

    IEnumerator AddSkillAnim(int amount)
    {
        skillIcon.gameObject.SetActive(true);
        skillIcon.position = skillStartPos.position;
        while (amount > 0)
        {
            // Unscaled time keeps the animation running while timeScale is 0.
            float animSpeed = Random.Range(1.5f, 2f);
            float progress = 0;
            while (progress <= 1)
            {
                skillIcon.position = Vector3.Lerp(skillStartPos.position, skillEndPos.position, skillAddAnim.Evaluate(progress));
                progress += Time.unscaledDeltaTime * animSpeed;
                yield return null;
            }
            skillPoints++;
            PopSkillIcon();
            Sound.Play(skillAddSound, 1);
            amount--;
        }
        skillIcon.gameObject.SetActive(false);
    }
    void Update()
    {
        skillEndPos.localScale = Vector3.Lerp(skillEndPos.localScale, Vector3.one, Time.unscaledDeltaTime * 5);

        // Plays the curve over 0.5 seconds of unscaled time, then snaps back to scale 1.
        if (animating && levelUpAnimTime <= 1)
        {
            float s = levelUpAnCurve.Evaluate(levelUpAnimTime);
            transform.localScale = new Vector3(s, s, s);
            levelUpAnimTime += Time.unscaledDeltaTime * 2;
            if (levelUpAnimTime > 1)
            {
                transform.localScale = Vector3.one;
                animating = false;
            }
        }
    }

    /// <summary>
    /// Spends a skill point.
    /// </summary>
    public void SpendSkillPoint()
    {
        skillPoints--;
        Save();
    }

    /// <summary>
    /// Adds the xp.
    /// </summary>
    /// <param name="xp">Xp.</param>
    public void AddXP(int xp)
    {
        XP += xp;
        // At most one level is gained per call, even if the XP passes several thresholds.
        if (XP >= nextLevelXP)
        {
            LevelUp();
        }
        UpdateUI();
    }

    void Save()
    {
        PlayerPrefs.SetInt("level", level);
        PlayerPrefs.SetInt("xp", XP);
        PlayerPrefs.SetInt("skillPoints", skillPoints);

        PlayerPrefs.Save();
    }

    /// <summary>
    /// Cumulative XP to reach a level. With startXP 10 and multiplier 2: level 0 needs 0, 1 needs
    /// 10, 2 needs 30, 3 needs 70. Each term is truncated to an int.
    /// </summary>
    int GetLevelXP(int lvl)
    {
        float nextXP = startXP;
        int totalXP = 0;
        for (int i = 0; i < lvl; i++)
        {
            totalXP += (int)nextXP;
            nextXP *= levelMultiplier;
        }
        return totalXP;
    }

    void UpdateUI()
    {
        xpText.text = XP + "/" + nextLevelXP;
        levelText.text = "等级 " + level;
        // Fill is the progress between the previous and next threshold. At level 3 with 40 XP:
        // (40-30)/(70-30) = 0.25.
        int currentXP = GetLevelXP(level - 1);
        bar.fillAmount = (float)(XP - currentXP) / (nextLevelXP - currentXP);
    }

    void Load()
    {
        // On first run the level is 1; missing xp and skillPoints read as 0.
        if (!PlayerPrefs.HasKey("level"))
        {
            level = 1;
        }
        else
        {
            level = PlayerPrefs.GetInt("level");
        }
        XP = PlayerPrefs.GetInt("xp");

        skillPoints = PlayerPrefs.GetInt("skillPoints");
        nextLevelXP = GetLevelXP(level);
        UpdateUI();
    }

    /// <summary>
    /// Saving on pause covers apps that are suspended and never receive a quit.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        Save();
    }

    void OnApplicationQuit()
    {
        Save();
    }

}
