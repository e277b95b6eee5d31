/*
 * Wraps a cloud reply to a challenge submit request; "submitted" must hold a boolean.
 */
using System.Collections;
using Hashtable = System.Collections.Hashtable;

namespace BBCloud
{
	public class ChallengeSubmitResponse : Cloud.Response
	{
		public ChallengeSubmitResponse()
		{
		}
		
		public bool Submitted
		{
			get
			{
				return (bool)this.data["submitted"];
			}
		}
	}
}
