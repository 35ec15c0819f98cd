namespace SMSPanel.Service.Enums
{
    /// <summary>
    /// User ids of the two top-level accounts that own carrier settings; a user's top parent is
    /// one of them.
    /// </summary>
    public enum SuperParentId
    {
        SMSPanelAdmin = 2191,
        Moshaveran = 2201
    }
}
