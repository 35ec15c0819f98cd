namespace SMSPanel.Domain.Abstract
{
    /// <summary>
    /// Marker contract of the Dapper user repository. Its only lookup,
    /// DapperUserRepository.GetUserByAspnetUserName, is static and so is not part of the
    /// interface.
    /// </summary>
    public interface IDapperUserRepository
    {
    }
}
