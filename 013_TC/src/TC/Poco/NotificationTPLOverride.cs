/*
 * Copies a notification template's subject and body into a tenant override; how the modification
 * date is handled depends on whether the override is transient.
 */
namespace TC.Poco
{
    public class NotificationTPLOverride : TenantOverride
    {
        private readonly bool _isTransient;

        public NotificationTPLOverride(bool isTransient = false)
        {
            _isTransient = isTransient;
        }
        
        public void Import(NotificationTPL notificationTpl)
        {
            // Transient overrides skip copying the date and set IgnoreMissingLastModDate instead.
            if (_isTransient)
            {
                IgnoreMissingLastModDate = true;
            }
            else
            {
                LastModDate = notificationTpl.LastModDateOverride;
            }
            
            // The date handling above runs even when the override is disabled; only Body and
            // Subject are skipped.
            if (notificationTpl.OverrideEnabled == false)
            {
                return;
            }
            
            Body = notificationTpl.Body;
            Subject = notificationTpl.Subject;         
        }
    }
}
