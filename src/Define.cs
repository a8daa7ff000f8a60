/*
 * Shared enums and plain data structs with no behavior: task kinds, weapon categories, experience
 * and unlock records, hint identifiers and menu states.
 */
using UnityEngine;

public enum TaskID
{
    takeoff = 0,
    Peregon = 1,
    landing = 2,
    flyto = 3,
    survival = 4,
    hide = 5,
    chanllenge_survival = 6,
    teamdeathmatch = 7,
    defendthebase = 8,
    freeforall = 9,
}

public enum weapontype
{
    armour = 0,
    gun = 1,
    longrange = 2,
    multiple = 3,
    miss = 4,
}

public struct expdata
{
    public int allexp;
    public int level;
    public string name;
    public int curexp;
    public int maxexp;
    public string nextname;
}

public struct gotoinfo
{
    public bool islock;
    public int curlv;
}

/// <summary>
/// Unlike gotoinfo, the lock flag here is an int rather than a bool.
/// </summary>
public struct weaponlock
{
    public int islock;
    public int curlv;
}

/// <summary>
/// Values count up from 0 in declaration order, so inserting an entry shifts every later value.
/// </summary>
public enum hitinfoid
{
    rank,
    battlelock,
    battlestar,
    levellock,
    challengetimes,
    challengelevel,
    garageweapon,
    boxnull,
    box_star,
    box_claim,
    ship_click
}

public enum MenuUIState
{
    mainui,
    exitui,
}
