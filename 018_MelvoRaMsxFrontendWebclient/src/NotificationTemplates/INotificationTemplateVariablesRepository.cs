using System.Collections.Generic;
using System.Threading.Tasks;
using MelvoRa.Msx.Frontend.Webclient.NotificationTemplates.TemplateVariables;

namespace MelvoRa.Msx.Frontend.Webclient.NotificationTemplates
{
    /// <summary>
    /// Repository that provides access backend notification template variables
    /// </summary>
    public interface INotificationTemplateVariablesRepository
    {
        /// <summary>
        /// Gets variable dictionary
        /// </summary>
        /// <param name="notificationTemplateVariableType">Group that allows filtering categories by</param>
        Task<IEnumerable<NotificationTemplateVariable>> Get(NotificationTemplateVariableType notificationTemplateVariableType);
    }
}
