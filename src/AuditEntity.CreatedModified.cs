/*
 * Holds the audit stamps that every entity derived from AuditEntity carries: when and by whom a
 * record was created, and when and by whom it was last modified.
 */
using System;

namespace ConsoleApplication48
{
	public abstract partial class AuditEntity
	{
		/// <summary>
		/// DateTimeOffset keeps the UTC offset with each stamp; an unset stamp stays
		/// default(DateTimeOffset), since no code here fills these fields.
		/// </summary>
		private DateTimeOffset _created;
		/// <summary>
		/// The user names stay null until set, and the setters accept any value, including null or
		/// empty.
		/// </summary>
		private string _createdBy;
		private DateTimeOffset _modified;
		private string _modifiedBy;

        public DateTimeOffset Created
        {
        	get 
            { 
                return this._created; 
            }
        	set 
            { 
                this._created = value; 
            }
        }

        public string CreatedBy
        {
        	get 
            { 
                return this._createdBy; 
            }
        	set 
            { 
                this._createdBy = value; 
            }
        }

        public DateTimeOffset Modified
        {
        	get 
            { 
                return this._modified; 
            }
        	set 
            { 
                this._modified = value; 
            }
        }

        public string ModifiedBy
        {
        	get 
            { 
                return this._modifiedBy; 
            }
        	set 
            { 
                this._modifiedBy = value; 
            }
        }
	}
}
