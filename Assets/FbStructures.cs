using UnityEngine;

/// <summary>
/// Defines the desired authentication behavior.
/// </summary>
public enum FacebookSessionLoginBehavior
{
    SSO_ONLY,
    SSO_WITH_FALLBACK,
    /// <summary>
    /// Ignores the availability of Facebook SSO, and always performs authentication using the web. 
    /// </summary>
    SUPPRESS_SSO,

};

/// <summary>
/// The status of a real-time room update.
/// </summary>
public enum GPGRoomUpdateStatus
{
    /// <summary>
    /// Denotes success
    /// </summary>
    STATUS_OK = 0,

    /// <summary>
    /// Internal error during operation
    /// </summary>
    STATUS_INTERNAL_ERROR = 1,

    /// <summary>
    /// Denotes that the clients current session is now invalid and a new session must be created
    /// </summary>
    STATUS_CLIENT_RECONNECT_REQUIRED = 2,

    /// <summary>
    /// Multiplayer is disabled.
    /// </summary>
    STATUS_MULTIPLAYER_DISABLED = 6003,

    /// <summary>
    /// Real time connection failed
    /// </summary>
    STATUS_REAL_TIME_CONNECTION_FAILED = 7000,
    /// <summary>
    /// The requested call does not exist on iOS.
    /// </summary>
    STATUS_IOS_DOESNT_HAVE_THIS = 666
}

/// <summary>
/// The placement of toasts.
/// </summary>
public enum GPGToastPlacement
{
    /// <summary>
    /// Toasts should be placed at the top of the screen.
    /// </summary>
    Top,

    /// <summary>
    /// Toasts should be placed at the bottom of the screen.
    /// </summary>
    Bottom,
    
    /// <summary>
    /// Toasts should be placed at the center of the screen.
    /// </summary>
    Center
}

/// <summary>
/// Unknown is -1 and the real scopes start at 1, so default(GPGLeaderboardTimeScope) is 0, which
/// matches no named member.
/// </summary>
public enum GPGLeaderboardTimeScope
{
    /// <summary>
    /// a value indicating that the data hasn't been loaded via LoadLeaderboardMetadata 
    /// </summary>
    /// <remarks>
    /// this value will not appear in the leaderboard metadata, it is just a default value.
    /// </remarks>
    Unknown = -1,
    /// <summary>
    /// Scores for the current day
    /// </summary>
    Today = 1,
    /// <summary>
    /// Scores logged in the current week
    /// </summary>
    ThisWeek = 2, 
    /// <summary>
    /// Scores for all time
    /// </summary>
    AllTime = 3
};

#region quest data
/// <summary>
/// The values are explicit, so casting an int to this enum relies on these exact numbers. The
/// default value is Upcoming (0).
/// </summary>
public enum GPGQuestState
{
    Upcoming = 0,  // These quests are visible to the player, but are not active yet.
    Open = 1,      // These quests can be accepted.
    Accepted = 2,  // These quests have been accepted by the player.
    Completed = 3, // These quests have been completed, but have not necessarily had
    // their rewards claimed.
    Expired = 4,   // These quests were not completed within the allotted time.
    /// <summary>
    /// Failed has no description, unlike the other states.
    /// </summary>
    Failed = 5,
};

// A quest reward must be claimed once for the player to get it.
// You can have more than one milestone for each quest. You must
// claim each milestone before the quest expires.
public enum GPGQuestMilestoneState
{
    /// <summary>
    /// The numbers rise as a milestone moves from not completed to claimed. The default value is
    /// NotCompleted (0).
    /// </summary>
    NotCompleted = 0,
    CompletedNotClaimed = 1,
    Claimed = 2,
};

#endregion quest data

#region turn based data

/// <summary>
/// The values are explicit, so casting an int to this enum relies on these exact numbers. The
/// default value is AutoMatching (0).
/// </summary>
public enum GPGTurnBasedMatchStatus
{
    AutoMatching = 0,
    Active = 1,
    Complete = 2,
    Canceled = 3,
    Expired = 4,
    Deleted = 5,
};

/// <summary>
/// default(GPGTurnBasedUserMatchStatus) is Invited (0).
/// </summary>
public enum GPGTurnBasedUserMatchStatus
{
    Invited = 0,
    AwaitingTurn = 1,
    YourTurn = 2,
    MatchCompleted = 3,
};

/// <summary>
/// Unknown is -1, so default(GPGTurnBasedParticipantStatus) is NotInvited (0), not Unknown.
/// </summary>
public enum GPGTurnBasedParticipantStatus
{
    Unknown = -1,        // The player's status in this match cannot be determined.
    NotInvited = 0,   // The player has not been invited to this match.
    Invited = 1,      // The player has been invited to the match.
    Joined = 2,       // The player has chosen to join the match.
    Declined = 3,     // The player has declined an invitation to a match.
    Left = 4,         // The player has joined and left a match without finishing.
    Finished = 5,     // The player has joined and played to the conclusion of the match.
    Unresponsive = 6, // The player has been unresponsive for too long and dropped automatically.
};

/// <summary>
/// Win is 0, so an unset result field or default(GPGTurnBasedParticipantResultStatus) reads as a
/// win, not as None.
/// </summary>
public enum GPGTurnBasedParticipantResultStatus
{
    Win = 0,        // The player won.
    Loss = 1,       // The player lost.
    Tie = 2,        // The player tied.
    None = 3,       // The player neither won or lost.
    Disconnect = 4, // The player left during a match and the game deemed this the same as Loss.
    Disagreed = 5,  // Cannot be determined.
};

#endregion turn based data
