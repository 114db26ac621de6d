/*
 * Builds a template variable's key by joining its type and value with an underscore.
 */
using System;

namespace MelvoRa.Msx.Frontend.Webclient.NotificationTemplates.TemplateVariables
{
    public class VariablesNotificationTemplateVariable : NotificationTemplateVariable
    {
        public VariablesNotificationTemplateVariable(NotificationTemplateVariableType type, string value) : base(type, value)
        {
        }

        /// <summary>
        /// Two variables of the same type but different values get different keys.
        /// </summary>
        public override string Key
        {
            get
            {
                return $"{Type}_{Value}";
            }
        }
    }
}
