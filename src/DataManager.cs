/*
 * Declares one static event with no arguments and nothing else.
 */
using System;

public static class DataManager
{
    public static event Action On_UserIdChangedHandle;
}
