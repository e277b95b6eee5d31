using System.Collections.Generic;
using UnityEngine;

public class FeatureUnlockEffectManager : SingleInstance<FeatureUnlockEffectManager>, IABTestable
{
	public class ABData : ABDataBase
	{
		[JsonSerializable("abTestBool")]
		public bool IsActive { get; set; }

		public ABData() { IsActive = false; }
	}

	// it checks the current level against which features will unlock and if any are tied to the specific level
	// it can then determine if the effect is active or not for that specific level
	// it doesn't perform any view logic and relies only on its dependencies to get the data needed

	private AbTestManager abTestManager;
	private IFeatureUnlockEffectDataProvider dataProvider;

	public FeatureUnlockEffectManager(AbTestManager abTestManager, IFeatureUnlockEffectDataProvider dataProvider)
	{
		this.abTestManager = abTestManager;
		this.dataProvider = dataProvider;

		// Registration happens in the constructor so GetABData has a value for this decision point
		// before IsEffectActive runs.
		abTestManager.Register<FeatureUnlockEffectManager.ABData>(this);
	}

	/// <summary>
	/// The A/B flag gates everything: when it is off, the effect is always inactive and no level
	/// lookup happens.
	/// </summary>
	public bool IsEffectActive(int levelId)
	{
		bool isEffectActive = false;

		if (abTestManager.GetABData<ABData>().IsActive)
		{
			int levelHumanNumber = dataProvider.ConvertLevelIdToHumanNumber(levelId);
			// The list is rebuilt on every call, so config changes are picked up immediately.
			List<int> levelHumanNumbers = dataProvider.GetLevelHumanNumbersList();
	
			for (int i = 0; i < levelHumanNumbers.Count; i++)
			{
				// Any single match is enough; later entries are not checked.
				if (levelHumanNumbers[i] == levelHumanNumber)
				{
					isEffectActive = true;
					break;
				}
			}
		}

		return isEffectActive;
	}

	public string ABTestDecisionPoint
	{
		get { return "FeatureUnlockEffect"; }
	}
}
