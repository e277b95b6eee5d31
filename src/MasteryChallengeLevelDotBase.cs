/*
 * Abstract map dot for one mastery-challenge level, where a subclass supplies the feature handler
 * that gives the level database and the active level count. Setting LevelId during play, or
 * calling Initialize, runs UpdateUI, which removes the dot when its id is outside the active
 * levels and otherwise shows the level number and its state roots.
 */
using UnityEngine;

public abstract class MasteryChallengeLevelDotBase : MapDotBase
{
    [SerializeField]
    private UILabel lvlNumber;

    [SerializeField]
    private GameObject enabledRoot;

    [SerializeField]
    private GameObject disabledRoot;

    [SerializeField]
    private GameObject completedRoot;

    [SerializeField]
    private UISprite objectiveIcon;

    private int levelId;

    protected abstract IMasteryChallengeFeatureTypeHandler FeatureHandler { get; }

    protected MasteryChallengeLevelDotBase()
    {
    }

    [Instantiator.SerializeProperty]
    public override int LevelId
    {
        get { return this.levelId; }
        set
        {
            this.levelId = value;

            // In edit mode the id is only stored, with no UI refresh.
            if (Application.isPlaying)
            {
                this.UpdateUI();
            }
        }
    }

    protected LevelProxy LevelProxy
    {
        // Looks the level up again on each access, so the unlocked and completed flags reflect the
        // database at that moment.
        get { return this.FeatureHandler.GetLevelDatabase().GetLevel(this.LevelId); }
    }

    protected void SetObjectiveIconSpriteName(string spriteName)
    {
        this.objectiveIcon.SpriteName = spriteName;
    }

    public override bool IsUnlocked
    {
        get { return this.LevelProxy.IsUnlocked; }
    }

    public override bool IsCompleted
    {
        get { return this.LevelProxy.IsCompleted; }
    }

    public override void Initialize()
    {
        this.UpdateUI();
    }

    public override void UpdateUI()
    {
        int totalLevelsCount = this.FeatureHandler.GetActiveLevelsCount();

        // Ids count from zero: with 5 active levels, an id of 5 or more destroys this dot.
        if (this.LevelId >= totalLevelsCount)
        {
            UnityEngine.Object.Destroy(this.gameObject);
            // Destroy takes effect later in the frame, so this return stops the valid-level update
            // from running on a removed dot.
            return;
        }

        this.UpdateUIForValidLevel();
    }

    protected virtual void UpdateUIForValidLevel()
    {
        this.lvlNumber.text = this.LevelProxy.HumanNumber.ToString();

        // A level that is unlocked and not yet completed shows the enabled root.
        this.enabledRoot.SetActive(this.IsUnlocked && !this.IsCompleted);
        this.completedRoot.SetActive(this.IsCompleted);
        this.disabledRoot.SetActive(!this.IsUnlocked);
    }
}
