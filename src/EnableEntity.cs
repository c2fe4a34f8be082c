/*
 * Adds one persisted boolean, enabled, on top of BaseEntity, using the same slot scheme as
 * AuditEntity. Its single slot follows BaseEntity's id, giving it absolute index 1. The accessors,
 * the replace/provide switch and the static constructor's registration all assume that index. Any
 * other index is passed to BaseEntity, which resolves 0 to id and throws for everything else.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata;
using Telerik.OpenAccess.RT;
using Telerik.OpenAccess.SPI;
using Telerik.OpenAccess.SPI.dataobjects;

namespace ConsoleApplication48
{
    public abstract class EnableEntity : BaseEntity, Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable
    {
        /// <summary>
        /// The static constructor looks this field up by this exact name, so renaming it without
        /// updating the string makes GetField return null.
        /// </summary>
        private bool enabled;
        /// <summary>
        /// Set to BaseEntity's managed count (1) in the static constructor, and subtracted from
        /// incoming indices to find the local slot.
        /// </summary>
        private static readonly int OpenAccessEnhancedInheritedFieldCount;
        private static readonly int OpenAccessEnhancedSlotCount;

        public bool Enabled
        {
            get {
                return Enabled_get(this);
            }
            set {
                Enabled_set(this, value);
            }
        }

        protected EnableEntity()
        {
        }

        #region openaccess enhancement positions

        /// <summary>
        /// Asks the state manager for the value only when the flags are positive, a manager is
        /// attached and slot 1 is not loaded, passing the current field as the fallback. Otherwise
        /// it returns the field.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool Enabled_get(EnableEntity inst)
        {
            if (inst.OpenAccessEnhancedFlags > 0) 
		    {
            Telerik.OpenAccess.SPI.dataobjects.StateManager sm = inst.OpenAccessEnhancedStateManager;
            if (sm != null)
            {
                int idx = 0 + OpenAccessEnhancedInheritedFieldCount;
                if (!sm.isLoaded(inst, idx))
                    return sm.getBooleanField(inst, idx, inst.enabled);
            }
			}
            return inst.enabled;
        }
		
		/// <summary>
		/// When the flags are non-zero and a manager exists, the old and new values go to
		/// setBooleanField and the field is not assigned here.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public static void Enabled_set(EnableEntity inst, bool val)
        {
			if (inst.OpenAccessEnhancedFlags != 0) 
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager sm = inst.OpenAccessEnhancedStateManager;
				if (sm != null) 
				{
					sm.setBooleanField(inst, 0 + OpenAccessEnhancedInheritedFieldCount, inst.enabled, val);
					return;
				}
			}
			inst.enabled = val; 
		}
		#endregion

        #region openaccess enhancement replace/provide


		
		/// <summary>
		/// Index 1 minus the offset of 1 gives 0 and writes enabled. Index 0 gives −1 and
		/// BaseEntity resolves it to id.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public override void OpenAccessEnhancedReplaceField(int index)
        {
            switch (index - OpenAccessEnhancedInheritedFieldCount)
            {
                case 0: enabled = OpenAccessEnhancedStateManager.replacingBooleanField(this, index);
                    break;
                
                default: base.OpenAccessEnhancedReplaceField(index);
                    break;
            }
        }

		
		[EditorBrowsable(EditorBrowsableState.Never)]
        public override void OpenAccessEnhancedProvideField(int index)
        {
            switch (index - OpenAccessEnhancedInheritedFieldCount)
            {
                case 0: OpenAccessEnhancedStateManager.providedBooleanField(this, index, this.enabled);
                    break;
                
                default: base.OpenAccessEnhancedProvideField(index);
                    break;
            }
        }

		
		/// <summary>
		/// Calling BaseEntity.OpenAccessEnhancedGetManagedFieldCount runs BaseEntity's static
		/// constructor first, so the offset read here is already 1.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        static EnableEntity()
        {
            int idx = 0;			OpenAccessEnhancedSlotCount = 1;			PersistentClassesRegistry.RegistryFieldInfo[] array = new PersistentClassesRegistry.RegistryFieldInfo[OpenAccessEnhancedSlotCount];			FieldInfo fi;			PersistentClassesRegistry.RegistryFieldInfo rfi;
			OpenAccessEnhancedInheritedFieldCount = BaseEntity.OpenAccessEnhancedGetManagedFieldCount();
			Type persClass = null;
			Type superClass = typeof(BaseEntity);
			fi = typeof(EnableEntity).GetField("enabled", BindingFlags.Instance | BindingFlags.NonPublic);
			rfi = new PersistentClassesRegistry.RegistryFieldInfo(fi, false, true, false, null);
			array[idx] = rfi;
			PersistentClassesRegistry.RegisterType(typeof(EnableEntity), persClass, array, superClass, null);
        }

		
		/// <summary>
		/// 1 local slot plus 1 inherited gives 2.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public static int OpenAccessEnhancedGetManagedFieldCount()
        {
            return OpenAccessEnhancedSlotCount + OpenAccessEnhancedInheritedFieldCount;
        }


		
		/// <summary>
		/// Neither factory overload produces an instance here; the class is abstract.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public override Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager sm, IObjectId oid)
        {
            
            return null;
        }
		
		[EditorBrowsable(EditorBrowsableState.Never)]
        public override Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager sm)
        {
            return null;
        }
        
        /// <summary>
        /// Uses BaseEntity's shallow clone, which also copies enabled.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override object OpenAccessEnhancedMemberwiseClone() {
            return base.OpenAccessEnhancedMemberwiseClone();
        }
        #endregion
    }
}
