/*
 * Adds an Enabled flag between AuditEntity and entities such as Application; a new object starts
 * with it false.
 */
using Telerik.OpenAccess;

namespace ConsoleApplication48
{
    public abstract class AuditEnableEntity : AuditEntity
    {
        private bool _enabled;
       

        public bool Enabled
        {
            get
            {
                return this._enabled;
            }
            set
            {
                this._enabled = value;
            }
        }
    }
}
