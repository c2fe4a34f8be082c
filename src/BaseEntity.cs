/*
 * Declares BaseEntity's persisted id together with the state manager and flags fields that every
 * subclass accessor reads.
 */
using System;
using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata;
using Telerik.OpenAccess.RT;
using Telerik.OpenAccess.SPI;
using Telerik.OpenAccess.SPI.dataobjects;

namespace ConsoleApplication48
{
    public abstract partial class BaseEntity : PersistenceCapable
    {
        private int id;
        /// <summary>
        /// Never assigned, so it stays 0, which puts id at absolute index 0.
        /// </summary>
        private static readonly int OpenAccessEnhancedInheritedFieldCount;
        /// <summary>
        /// Excluded from serialization, as is the flags field below.
        /// </summary>
        [NonSerialized]
        protected Telerik.OpenAccess.SPI.dataobjects.StateManager OpenAccessEnhancedStateManager;
        [NonSerialized]
        protected short OpenAccessEnhancedFlags;
        private static readonly int OpenAccessEnhancedSlotCount;

		public int Id
		{
			get {
				return Id_get(this);
			}
			set {
				Id_set(this, value);
			}
		}

        protected BaseEntity()
        {
        }
	}
}
