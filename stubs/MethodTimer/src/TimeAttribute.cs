// Stand-in for MethodTimer.Fody's [Time] attribute (the package is not served here).
// Without the Fody weaver the attribute only marks methods; the parts' own MethodTimeLogger classes stay.
using System;

namespace MethodTimer
{
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module | AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
    public class TimeAttribute : Attribute
    {
        public TimeAttribute()
        {
        }

        public TimeAttribute(string format)
        {
        }
    }
}
