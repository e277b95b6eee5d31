/*
 * Wraps a cloud reply to a reseat request and converts its "userEntry" table into a UserEntry
 * object.
 */
using System.Collections;
using Hashtable = System.Collections.Hashtable;

namespace BBCloud
{
	public class ChallengeReseatResponse : Cloud.Response
	{
		public ChallengeReseatResponse()
		{
		}
		
		public ChallengeManagerBase.UserEntry UserEntry
		{
			get
			{
				return JsonSerializer.HashtableToObject<ChallengeManagerBase.UserEntry>((Hashtable)this.data["userEntry"]);
			}
		}
	}
}
