namespace com.mivenia.framework.common.services.interfaces
{
    /// <summary>
    /// Marks a service of the application
    /// </summary>
    public interface IApplicationService
    {
    }

    /// <summary>
    /// Marks a technical service
    /// </summary>
    public interface ITechnicalService
    {
    }

    /// <summary>
    /// Marks a business service
    /// </summary>
    public interface IBusinessService
    {
    }
}
