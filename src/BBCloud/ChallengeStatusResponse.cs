/*
 * Wraps a cloud reply to a challenge status request, exposing the user entry and the remaining
 * seconds.
 */
using System.Collections;
using Hashtable = System.Collections.Hashtable;

namespace BBCloud
{
	public class ChallengeStatusResponse : Cloud.Response
	{
		public ChallengeStatusResponse()
		{
		}
		
		public ChallengeManagerBase.UserEntry UserEntry
		{
			get
			{
				return JsonSerializer.HashtableToObject<ChallengeManagerBase.UserEntry>((Hashtable)this.data["userEntry"]);
			}
		}
		
		public int SecondsLeft
		{
			get
			{
				// The JSON number is boxed as a double, so it is unboxed as a double first; 12.7
				// truncates to 12.
				return (int)(double)this.data["secondsLeft"];
			}
		}
	}
}
