/*
 * Application entity with a Guid, a name and a description, on top of the enabled flag and audit
 * stamps it inherits.
 */
using System;

namespace ConsoleApplication48
{
    public class Application : AuditEnableEntity
	{
        /// <summary>
        /// The leading underscores are what the mapping's field prefix rule relies on to pair these
        /// fields with Guid, Name and Description.
        /// </summary>
        private Guid _guid;
		private string _name;

		public Guid Guid
		{
			get
			{
				return this._guid;
			}
			set
			{
				this._guid = value;
			}
		}

		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

        private string _description;

		public string Description
        {
        	get 
            { 
                return this._description; 
            }
        	set 
            { 
                this._description = value; 
            }
        }
  
	}
}
