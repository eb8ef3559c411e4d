/// <summary>
/// Camp office ranks with implicit values: default 0, leader 1, deputy 2.
/// </summary>
public enum CampLeaderTag
{
    CAMP_OFFICE_DEFAULT,
    CAMP_OFFICE_LEADER,
    CAMP_OFFICE_DEPUTY,
};
