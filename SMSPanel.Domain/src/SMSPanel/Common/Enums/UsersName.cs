namespace SMSPanel.Common.Enums
{
    /// <summary>
    /// The two top-level accounts that own provider settings, by user id. The same ids, 2191 and
    /// 2201, are compared as numbers elsewhere in the code (Welrira is listed first, as 2191 is).
    /// </summary>
    public enum UsersName
    {
        Welrira = 2191,
        Selnora = 2201
    }
}
