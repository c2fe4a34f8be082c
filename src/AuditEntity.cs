/*
 * Adds four audit values (two user ids and two timestamps) to BaseEntity's persistence scheme.
 * Each value lives in a private field but is read and written through a static accessor that
 * defers to the Telerik OpenAccess state manager when one is attached. Each field's slot number is
 * its position here plus the slots inherited from BaseEntity, so with BaseEntity's single slot
 * they take absolute indices 1 to 4. The static constructor registers the fields in that order,
 * and the replace/provide overrides map the same indices back to fields, passing any other index
 * to BaseEntity. The accessor offsets, the registration order and the switch cases must all agree.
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
    public abstract partial class AuditEntity : BaseEntity, Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable
    {
        /// <summary>
        /// The four backing fields below are slots 0 to 3 in declaration order. The static
        /// constructor finds them through reflection by these exact names, so renaming one without
        /// updating its GetField string leaves a null FieldInfo in the registration.
        /// </summary>
        private int createdByUserId;
        private DateTime createdOnDate;
        private int lastModifiedByUserId;
        private DateTime lastModifiedOnDate;
        /// <summary>
        /// Number of managed slots declared by BaseEntity, assigned in the static constructor and
        /// added to every local slot number to form the absolute index the state manager uses. This
        /// private static hides BaseEntity's field of the same name, so each class reads its own
        /// offset.
        /// </summary>
        private static readonly int OpenAccessEnhancedInheritedFieldCount;
        /// <summary>
        /// Slots declared by this class (4), which OpenAccessEnhancedGetManagedFieldCount adds to
        /// the inherited count.
        /// </summary>
        private static readonly int OpenAccessEnhancedSlotCount;

        /// <summary>
        /// The public properties delegate to the static accessors, so every read and write made
        /// through them passes the flag and state manager checks.
        /// </summary>
        public int CreatedByUserId
        {
            get {
                return CreatedByUserId_get(this);
            }
            set {
                CreatedByUserId_set(this, value);
            }
        }

        public DateTime CreatedOnDate
        {
            get {
                return CreatedOnDate_get(this);
            }
            set {
                CreatedOnDate_set(this, value);
            }
        }

        public int LastModifiedByUserId
        {
            get {
                return LastModifiedByUserId_get(this);
            }
            set {
                LastModifiedByUserId_set(this, value);
            }
        }

        public DateTime LastModifiedOnDate
        {
            get {
                return LastModifiedOnDate_get(this);
            }
            set {
                LastModifiedOnDate_set(this, value);
            }
        }

        protected AuditEntity()
        {
        }

        #region openaccess enhancement positions

        /// <summary>
        /// Consults the state manager only when the flags are positive, a manager is attached and
        /// the slot is not yet loaded; the current field value is passed as the fallback. In every
        /// other case, including a detached object whose manager is null, the raw field is
        /// returned.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static int CreatedByUserId_get(AuditEntity inst)
        {
            if (inst.OpenAccessEnhancedFlags > 0) 
		    {
            Telerik.OpenAccess.SPI.dataobjects.StateManager sm = inst.OpenAccessEnhancedStateManager;
            if (sm != null)
            {
                // With BaseEntity's one slot the offset is 1, so this is absolute index 1.
                int idx = 0 + OpenAccessEnhancedInheritedFieldCount;
                if (!sm.isLoaded(inst, idx))
                    return sm.getIntField(inst, idx, inst.createdByUserId);
            }
			}
            return inst.createdByUserId;
        }
		
		/// <summary>
		/// When the flags are non-zero and a manager exists, both the old field value and the new
		/// value go to setIntField, and this method returns without assigning the field itself.
		/// Otherwise the value is written straight into the field.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public static void CreatedByUserId_set(AuditEntity inst, int val)
        {
			if (inst.OpenAccessEnhancedFlags != 0) 
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager sm = inst.OpenAccessEnhancedStateManager;
				if (sm != null) 
				{
					sm.setIntField(inst, 0 + OpenAccessEnhancedInheritedFieldCount, inst.createdByUserId, val);
					return;
				}
			}
			inst.createdByUserId = val; 
		}
		
		/// <summary>
		/// Same lookup as CreatedByUserId_get, for local slot 1. The value travels as object and is
		/// unboxed back to DateTime.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public static DateTime CreatedOnDate_get(AuditEntity inst)
        {
            if (inst.OpenAccessEnhancedFlags > 0) 
		    {
            Telerik.OpenAccess.SPI.dataobjects.StateManager sm = inst.OpenAccessEnhancedStateManager;
            if (sm != null)
            {
                int idx = 1 + OpenAccessEnhancedInheritedFieldCount;
                if (!sm.isLoaded(inst, idx))
                    return (DateTime) sm.getObjectField(inst, idx, inst.createdOnDate);
            }
			}
            return inst.createdOnDate;
        }
		
		/// <summary>
		/// DateTime values go through the object-typed setObjectField, so both the old and the new
		/// value are boxed.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public static void CreatedOnDate_set(AuditEntity inst, DateTime val)
        {
			if (inst.OpenAccessEnhancedFlags != 0) 
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager sm = inst.OpenAccessEnhancedStateManager;
				if (sm != null) 
				{
					sm.setObjectField(inst, 1 + OpenAccessEnhancedInheritedFieldCount, inst.createdOnDate, val);
					return;
				}
			}
			inst.createdOnDate = val; 
		}
		
		/// <summary>
		/// Local slot 2, absolute index 3 under BaseEntity's single slot. It follows the same rules
		/// as CreatedByUserId_get.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public static int LastModifiedByUserId_get(AuditEntity inst)
        {
            if (inst.OpenAccessEnhancedFlags > 0) 
		    {
            Telerik.OpenAccess.SPI.dataobjects.StateManager sm = inst.OpenAccessEnhancedStateManager;
            if (sm != null)
            {
                int idx = 2 + OpenAccessEnhancedInheritedFieldCount;
                if (!sm.isLoaded(inst, idx))
                    return sm.getIntField(inst, idx, inst.lastModifiedByUserId);
            }
			}
            return inst.lastModifiedByUserId;
        }
		
		/// <summary>
		/// Local slot 2 setter, with the same manager-or-field choice as CreatedByUserId_set.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public static void LastModifiedByUserId_set(AuditEntity inst, int val)
        {
			if (inst.OpenAccessEnhancedFlags != 0) 
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager sm = inst.OpenAccessEnhancedStateManager;
				if (sm != null) 
				{
					sm.setIntField(inst, 2 + OpenAccessEnhancedInheritedFieldCount, inst.lastModifiedByUserId, val);
					return;
				}
			}
			inst.lastModifiedByUserId = val; 
		}
		
		/// <summary>
		/// Local slot 3, absolute index 4. The value is unboxed from the object channel as in
		/// CreatedOnDate_get.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public static DateTime LastModifiedOnDate_get(AuditEntity inst)
        {
            if (inst.OpenAccessEnhancedFlags > 0) 
		    {
            Telerik.OpenAccess.SPI.dataobjects.StateManager sm = inst.OpenAccessEnhancedStateManager;
            if (sm != null)
            {
                int idx = 3 + OpenAccessEnhancedInheritedFieldCount;
                if (!sm.isLoaded(inst, idx))
                    return (DateTime) sm.getObjectField(inst, idx, inst.lastModifiedOnDate);
            }
			}
            return inst.lastModifiedOnDate;
        }
		
		/// <summary>
		/// Local slot 3 setter, which passes through the object-typed channel.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public static void LastModifiedOnDate_set(AuditEntity inst, DateTime val)
        {
			if (inst.OpenAccessEnhancedFlags != 0) 
			{
				Telerik.OpenAccess.SPI.dataobjects.StateManager sm = inst.OpenAccessEnhancedStateManager;
				if (sm != null) 
				{
					sm.setObjectField(inst, 3 + OpenAccessEnhancedInheritedFieldCount, inst.lastModifiedOnDate, val);
					return;
				}
			}
			inst.lastModifiedOnDate = val; 
		}
		#endregion

        #region openaccess enhancement replace/provide


		
		/// <summary>
		/// Called with an absolute index to load a value from the state manager into a field.
		/// Subtracting the inherited count gives the local slot. Index 3 gives 3 − 1 = 2 and
		/// selects lastModifiedByUserId. Index 0 gives −1 and falls to BaseEntity, which resolves
		/// it to id. Index 5 gives 4 and also falls through, and BaseEntity then throws
		/// MemberAccessException.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public override void OpenAccessEnhancedReplaceField(int index)
        {
            switch (index - OpenAccessEnhancedInheritedFieldCount)
            {
                case 0: createdByUserId = OpenAccessEnhancedStateManager.replacingIntField(this, index);
                    break;
                
                // A null result cannot be unboxed to DateTime, so the null check keeps the
                // previous value instead of throwing.
                case 1: object createdOnDateValue = OpenAccessEnhancedStateManager.replacingObjectField(this, index); if (createdOnDateValue != null) createdOnDate = (DateTime) createdOnDateValue;
                    break;
                
                case 2: lastModifiedByUserId = OpenAccessEnhancedStateManager.replacingIntField(this, index);
                    break;
                
                case 3: object lastModifiedOnDateValue = OpenAccessEnhancedStateManager.replacingObjectField(this, index); if (lastModifiedOnDateValue != null) lastModifiedOnDate = (DateTime) lastModifiedOnDateValue;
                    break;
                
                default: base.OpenAccessEnhancedReplaceField(index);
                    break;
            }
        }

		
		/// <summary>
		/// Reverse of OpenAccessEnhancedReplaceField: it hands the field's current value at the
		/// given absolute index to the state manager. It uses the same index mapping and the same
		/// fallthrough to BaseEntity.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public override void OpenAccessEnhancedProvideField(int index)
        {
            switch (index - OpenAccessEnhancedInheritedFieldCount)
            {
                case 0: OpenAccessEnhancedStateManager.providedIntField(this, index, this.createdByUserId);
                    break;
                
                case 1: OpenAccessEnhancedStateManager.providedObjectField(this, index, this.createdOnDate);
                    break;
                
                case 2: OpenAccessEnhancedStateManager.providedIntField(this, index, this.lastModifiedByUserId);
                    break;
                
                case 3: OpenAccessEnhancedStateManager.providedObjectField(this, index, this.lastModifiedOnDate);
                    break;
                
                default: base.OpenAccessEnhancedProvideField(index);
                    break;
            }
        }

		
		/// <summary>
		/// Runs once before the type is first used. Calling
		/// BaseEntity.OpenAccessEnhancedGetManagedFieldCount runs BaseEntity's static constructor
		/// first, so the inherited count is already 1 when it is read. The array is filled in slot
		/// order, which must match the constants in the accessors and switch cases.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        static AuditEntity()
        {
            int idx = 0;			OpenAccessEnhancedSlotCount = 4;			PersistentClassesRegistry.RegistryFieldInfo[] array = new PersistentClassesRegistry.RegistryFieldInfo[OpenAccessEnhancedSlotCount];			FieldInfo fi;			PersistentClassesRegistry.RegistryFieldInfo rfi;
			OpenAccessEnhancedInheritedFieldCount = BaseEntity.OpenAccessEnhancedGetManagedFieldCount();
			Type persClass = null;
			Type superClass = typeof(BaseEntity);
			fi = typeof(AuditEntity).GetField("createdByUserId", BindingFlags.Instance | BindingFlags.NonPublic);
			rfi = new PersistentClassesRegistry.RegistryFieldInfo(fi, false, true, false, null);
			array[idx] = rfi;
			idx++;
			fi = typeof(AuditEntity).GetField("createdOnDate", BindingFlags.Instance | BindingFlags.NonPublic);
			rfi = new PersistentClassesRegistry.RegistryFieldInfo(fi, false, true, false, null);
			array[idx] = rfi;
			idx++;
			fi = typeof(AuditEntity).GetField("lastModifiedByUserId", BindingFlags.Instance | BindingFlags.NonPublic);
			rfi = new PersistentClassesRegistry.RegistryFieldInfo(fi, false, true, false, null);
			array[idx] = rfi;
			idx++;
			fi = typeof(AuditEntity).GetField("lastModifiedOnDate", BindingFlags.Instance | BindingFlags.NonPublic);
			rfi = new PersistentClassesRegistry.RegistryFieldInfo(fi, false, true, false, null);
			array[idx] = rfi;
			// Registers the type with its four field descriptors. BaseEntity's registration is
			// already complete at this point because of the count lookup above.
			PersistentClassesRegistry.RegisterType(typeof(AuditEntity), persClass, array, superClass, null);
        }

		
		/// <summary>
		/// Total slots up to this class: 4 local plus 1 inherited gives 5.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public static int OpenAccessEnhancedGetManagedFieldCount()
        {
            return OpenAccessEnhancedSlotCount + OpenAccessEnhancedInheritedFieldCount;
        }


		
		/// <summary>
		/// Neither factory overload produces an instance at this level; the class is abstract.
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
        /// Defers to BaseEntity's shallow MemberwiseClone, so the four value-type fields are copied
        /// along with every other field.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override object OpenAccessEnhancedMemberwiseClone() {
            return base.OpenAccessEnhancedMemberwiseClone();
        }
        #endregion
    }
}
