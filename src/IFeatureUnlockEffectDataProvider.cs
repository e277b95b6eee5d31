/*
 * Contract that returns level human numbers as a list and maps a single level id to its human
 * number.
 */
using System.Collections.Generic;

public interface IFeatureUnlockEffectDataProvider
{
	List<int> GetLevelHumanNumbersList();
	
	int ConvertLevelIdToHumanNumber(int levelId);
}
