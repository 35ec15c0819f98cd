/*
 * Base class that gives derived entities a public integer ID and a public integer ID of the
 * creating user.
 */
namespace SMSPanel.Domain.Abstract
{
    public abstract class CommonModelEntity
    {
        public int ID;
        public int Users_ID_Creator;
    }
}
