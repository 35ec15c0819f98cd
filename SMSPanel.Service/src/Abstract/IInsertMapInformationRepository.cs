/*
 * Declares two parameterless insert operations for map information, neither returning a value.
 */
namespace SMSPanel.Service.Abstract
{
    public interface IInsertMapInformationRepository
    {
        void InsertTehranInfo();
        void InsertCapitaslInfo();
    }
}
