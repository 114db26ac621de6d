/*
 * Wraps an automation PSObject returned by a pipeline and gives typed, null-tolerant reads of its
 * properties. Subclasses such as TransportAgent call the getters in their constructors to copy
 * values into plain properties. Every getter goes through GetProperty, which yields null when the
 * wrapped object, its properties or the named property is missing.
 */
using System;
using System.Collections;
using System.Management.Automation;

namespace MelvoRa.Msx.PowerShell
{
    public class PSObject
    {
        protected System.Management.Automation.PSObject _PSObject = null;
        
        internal PSObject(System.Management.Automation.PSObject psObject)
        {
            this._PSObject = psObject;
        }

        #region Properties
        /// <summary>
        /// Lets PSCommand and subclasses hand the wrapped object back to PowerShell, for example as
        /// Where-Object input or as a base constructor argument.
        /// </summary>
        internal System.Management.Automation.PSObject AutomationPSObject => this._PSObject;
        #endregion
        
        #region protected methods
        protected object GetProperty(string name) => this._PSObject?.Properties?[name]?.Value;

        #endregion

        #region GetProperty Methods
        public string GetPropertyAsString(string popertyName, string defaultValue = "---NOT SET--")
        {
            // A missing property and a property whose value is null both return defaultValue.
            string property = this.GetProperty(popertyName)?.ToString();
            return property ?? defaultValue;
        }
        
        public string[] GetPropertyAsStringArray(string popertyName)
        {
            object property = this.GetProperty(popertyName);
            if (property == null)
                return null;

            // Only an ArrayList inside an automation PSObject counts as an array; other
            // collections return null.
            if (!(property is System.Management.Automation.PSObject psObject))
                return null;

            if (!(psObject.BaseObject is ArrayList baseObject))
                return null;

            string[] values = new string[baseObject.Count];
            for (int i = 0; i < baseObject.Count; i++)
            {
                values[i] = baseObject[i].ToString();
            }

            return values;
        }
        
        /// <summary>
        /// Returns true only when a value exists and Convert.ToBoolean accepts it; conversion
        /// errors are swallowed, so an unconvertible value returns false with value false, the same
        /// as a missing one.
        /// </summary>
        public bool GetPropertyAsBool(string popertyName, out bool value)
        {
            value = false;
            
            object property = this.GetProperty(popertyName);
            if (property == null)
                return false;

            try
            {
                value = Convert.ToBoolean(property);
                return true;
            }
            catch (Exception)
            {
                // ignored
            }

            return false;
        }

        #endregion
    }
}
