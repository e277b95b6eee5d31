namespace Prime31
{
	/**
	 * This enum represents the time bounds of a leaderboard.
	 */
	public enum GPGLeaderboardTimeScope
	{
		/// <summary>
		/// No member is 0, so an unset field of this type holds a value matching none of the names.
		/// </summary>
		Unknown = -1,
		Today = 1, // Data points within Leaderboard::TIME_SPAN_1D.
		ThisWeek = 2, // Data points within Leaderboard::TIME_SPAN_7D.
		AllTime = 3, // Data points between FROM_MILLIS_SINCE_EPOCH and present (all time).
	}

	/// <summary>
	/// Values start at 2; default(GPGSnapshotConflictPolicy) is 0 and names no policy.
	/// </summary>
	public enum GPGSnapshotConflictPolicy {
		LastKnownGood = 2, /* Course of action: Select the last know good conflict and present to the conflict resolver */
		MostRecentlyModified = 3/* Course of action: Pick the snapshot that was most recently modified and present to the conflict resolver */
	}

	/**
	 * Status codes for gaming service fidelity. These codes indicate whether the state
	 * of the system is the desired state.
	 */
	public enum GPGRoomUpdateStatus {
		// Indicates if a room was created or joined successfully.
		STATUS_OK = 0,

		// Indicates a general internal error.
		STATUS_INTERNAL_ERROR = 1,

		// Returned when a client must re-establish a connection. This state is presented to <br>
		// assist client developers in managing state (e.g. when to allow invitations)
		STATUS_CLIENT_RECONNECT_REQUIRED = 2,

		// Error code indicating that the client failed to establish a connection to the service.
		STATUS_REAL_TIME_CONNECTION_FAILED = 7000,

		// Error indicating that multiplayer gaming is disabled for the accounted that's logged in.
		STATUS_MULTIPLAYER_DISABLED = 6003,

		// Indicates we received some iOS specific error that needs to be propegated
		STATUS_IOS_DOESNT_HAVE_THIS = 666
	}

	/// <summary>
	/// Upcoming is 0, so a state never set reads as Upcoming.
	/// </summary>
	public enum GPGQuestState {
		Upcoming = 0, /* The quest has not been opened yet. */
		Open = 1, /* The quest has been published but has not yet been accepted by the player. */
		Accepted = 2, /* The quest is accepted and can be completed by the player by meeting the specified criteria. */
		Completed = 3, /* The quest has been completed by the player and is ready to be claimed as awarded. */
		Expired = 4, /* Player failed to claim the quest before the end time. */
		Failed = 5, /* Post-condition failed, moved to the failed state. */
	}

	/// <summary>
	/// NotCompleted is 0, so an unset milestone state reads as not completed.
	/// </summary>
	public enum GPGQuestMilestoneState {
		NotCompleted = 0, /* This milestone has not been completed. */
		CompletedNotClaimed = 1, /* This milestone has been completed but the reward has not been claimed. */
		Claimed = 2, /* The reward for this milestone has been claimed. */
	}

	/// <summary>
	/// Values are implicit (0, 1, 2), so reordering these members changes their numbers.
	/// </summary>
	public enum GPGToastPlacement {
		Top,
		Bottom,
		Center
	}
}


/* Match status codes. */
public enum GPGTurnBasedMatchStatus
{
    AutoMatching = 0, /* Automatch in progress. */
    Active = 1, /* Match is ready to go. */
    Complete = 2, /* Match has ended. */
    Canceled = 3, /* Match is canceled. */
    Expired = 4, /* Match has expired. */
    Deleted = 5, /* Match is deleted. */
}

/* Match result codes for players. */
public enum GPGTurnBasedParticipantResultStatus {
    /// <summary>
    /// Win is 0, so an unset result reads as a win.
    /// </summary>
    Win = 0, /* Participant won. */
    Loss = 1, /* Participant lost. */
    Tie = 2, /* Participant and other participant(s) tied. */
    None = 3, /* Participant neither won nor lost. */
    Disconnect = 4, /* Participant disconnected without completing the match. */
    Disagreed = 5, /* Participant and other participant(s) do not agree on the results. */
}

/* Status values for match participants. */
public enum GPGTurnBasedParticipantStatus {
    /// <summary>
    /// Unknown is -1 so NotInvited can keep 0; the default of this type is NotInvited, not Unknown.
    /// </summary>
    Unknown = -1, /* Should never happen. */
    NotInvited = 0, /* Participant not yet invited. */
    Invited = 1, /* Participant has been invited but not yet joined. */
    Joined = 2, /* Participant has joined the match. */
    Declined = 3, /* Participant has declined the match invitation. */
    Left = 4, /* Participant has left the match. */
    Finished = 5, /* Participant has left the match and finished playing. */
    Unresponsive = 6, /* Result not determined. */
}

/* Status 'on their turn' values for match participants. */
public enum GPGTurnBasedUserMatchStatus {
    /// <summary>
    /// Invited is 0 here but 1 in GPGTurnBasedParticipantStatus; the two enums' numbers are not
    /// interchangeable.
    /// </summary>
    Invited = 0, /* The user has been invited to join the match. */
    AwaitingTurn = 1, /* The user is waiting for another user to take their turn. */
    YourTurn = 2, /* The user has the turn token and is able to act. */
    MatchCompleted = 3, /* match is over and all results are present */
}
