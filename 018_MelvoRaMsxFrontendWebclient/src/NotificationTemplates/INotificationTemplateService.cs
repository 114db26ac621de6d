using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.NotificationTemplates.TemplateVariables;
using TC.Poco;
using static TC.Root;

namespace MelvoRa.Msx.Frontend.Webclient.NotificationTemplates
{
    /// <summary>
    /// Service that provides access to notification templates
    /// </summary>
    public interface INotificationTemplateService
    {
        /// <summary>
        /// Gets all notification templates
        /// </summary>
        /// <param name="overrideOption">Override option</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<SellenorList<NotificationTPL>> GetAllAsync(OverrideOption? overrideOption = default,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets a single notification template identified by primary key
        /// </summary>
        /// <param name="id">Primary key</param>
        /// <param name="overrideOption">Override option</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<NotificationTPL> GetAsync(long id, OverrideOption? overrideOption= default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Creates new notification template
        /// </summary>
        /// <param name="poco">Template to create</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<NotificationTPL> CreateAsync(NotificationTPL poco, CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Updates new notification template
        /// </summary>
        /// <param name="id">The id of the notification template marked for updating</param>
        /// <param name="poco">The notification template to replace with</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<NotificationTPL> UpdateAsync(long id, NotificationTPL poco, CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes  notification template by ids
        /// </summary>
        /// <param name="ids">Ids of the  notification template to delete</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids,CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes notification template by primary key, doesn't throw exception if it doesn't exist
        /// </summary>
        /// <param name="id">Primary key</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task DeleteAsync(long id,CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Gets the variables for given admin template type
        /// </summary>
        /// <param name="adminTemplateType">The admin type</param>
        /// <returns>A list of variables</returns>
        Task<IEnumerable<NotificationTemplateVariable>> GetTemplateVariablesByAdminNotificationType(
            AdminTemplateType adminTemplateType);

        /// <summary>
        /// Gets the variables for given job type
        /// </summary>
        /// <param name="jobType">A job type</param>
        /// <returns>A list of variables</returns>
        Task<IEnumerable<NotificationTemplateVariable>> GetTemplateVariablesByJobType(JobTypes jobType);

        /// <summary>
        /// Gets the variables for given notification type
        /// </summary>
        /// <param name="notificationType">The notification template type</param>
        /// <returns>A list of variables</returns>
        Task<IEnumerable<NotificationTemplateVariable>> GetTemplateVariablesByNotificationType(TemplateType notificationType);
    }
}
