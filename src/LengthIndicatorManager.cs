/*
 * Decides from A/B test data whether a chain indicator is shown and which mode it uses. The
 * constructor registers this instance with the AbTestManager, which supplies the ABData that each
 * property reads.
 */
using UnityEngine;

public class LengthIndicatorManager : SingleInstance<LengthIndicatorManager>, IABTestable
{
	private AbTestManager abTestManager;

	public LengthIndicatorManager(AbTestManager abTestManager)
	{
		this.abTestManager = abTestManager;
		abTestManager.Register<ABData>(this);
	}

	public class ABData : ABDataBase
	{
		public ABData()
		{
			// The defaults leave the indicator inactive, with an empty parameter and a false flag,
			// in ChainLength mode.
			ABTestGenericParameter = string.Empty;
			LengthIndicatorMode = ChainIndicatorMode.ChainLength;
		}
		
		[JsonSerializable("abTestGenericParameter")]
		public string ABTestGenericParameter {get; set; }

		[JsonSerializable("abTestBool")]
		public bool IsActivated {get; set;}
		
		[JsonSerializable("lengthIndicatorMode")]
		public ChainIndicatorMode LengthIndicatorMode {get; set;}

		/// <summary>
		/// Any non-empty generic parameter turns the indicator on, even when the flag is false.
		/// </summary>
		public bool IsActive { get { return IsActivated || !string.IsNullOrEmpty(ABTestGenericParameter); } }
		public ChainIndicatorMode CurrentMode { get { return LengthIndicatorMode; } }
	}

	public enum ChainIndicatorMode { ChainLength, ChainPoints, BusyBeesCount };

	public bool IsIndicatorEnabled 
	{
		get {
			return GetAbData.IsActive;
		}
	}

	public  string ABTestDecisionPoint {
		get {
			return "LengthIndicatorAvailability";
		}
	}

	private ABData GetAbData {
		get {
			// The manager is queried on each access rather than the data being stored here.
			return abTestManager.GetABData<ABData>();
		}
	}

	public ChainIndicatorMode GetCurrentMode {
		get {
			return GetAbData.CurrentMode;
		}
	}
}
