/*
 * Supplies BaseEntity's side of the OpenAccess PersistenceCapable contract. This covers lifecycle
 * queries forwarded to the attached state manager, the id slot accessors, and the per-index
 * replace/provide dispatch that subclasses extend. The queries answer false or null when no
 * manager is attached, so a plain in-memory object reports as not persistent, new, dirty or
 * deleted. BaseEntity owns absolute slot 0; subclasses compute their offset from
 * OpenAccessEnhancedGetManagedFieldCount and call down here for indices they do not handle. The
 * static constructor registers id before any subclass reads the slot count.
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
    public abstract partial class BaseEntity : Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable
    {
        #region openaccess enhancement

        /// <summary>
        /// The queries below share one pattern: a null state manager means the object is detached,
        /// so each returns false or null, or does nothing, instead of calling through.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsPersistent()
        {
            if (OpenAccessEnhancedStateManager == null)
                return false;
            return this.OpenAccessEnhancedStateManager.isPersistent(this);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsTransactional()
        {
            if (OpenAccessEnhancedStateManager == null)
                return false;
            return this.OpenAccessEnhancedStateManager.isTransactional(this);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsNew()
        {
            if (OpenAccessEnhancedStateManager == null)
                return false;
            return this.OpenAccessEnhancedStateManager.isNew(this);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsDirty(string member)
        {
            if (OpenAccessEnhancedStateManager == null)
                return false;
            return this.OpenAccessEnhancedStateManager.isDirty(this, member);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsDeleted()
        {
            if (OpenAccessEnhancedStateManager == null)
                return false;
            return this.OpenAccessEnhancedStateManager.isDeleted(this);
        }

        /// <summary>
        /// On a detached object this records nothing, so marking a member dirty before attachment
        /// leaves no trace.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OpenAccessEnhancedMakeDirty(string member)
        {
            if (OpenAccessEnhancedStateManager == null)
                return;
            this.OpenAccessEnhancedStateManager.makeDirty(this, member);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public IPersistenceManager OpenAccessEnhancedGetPersistenceManager()
        {
            if (OpenAccessEnhancedStateManager == null)
                return null;
            return this.OpenAccessEnhancedStateManager.GetPersistenceManager(this);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public IObjectId OpenAccessEnhancedGetObjectId()
        {
            if (OpenAccessEnhancedStateManager == null)
                return null;
            return OpenAccessEnhancedStateManager.getObjectId(this);
        }

        #endregion

        #region openaccess enhancement positions

        /// <summary>
        /// Reads the id field directly, without the flag and loaded checks that the subclass
        /// getters perform.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static int Id_get(BaseEntity inst)
        {
            return inst.id;
        }
		
		/// <summary>
		/// Routes through setIntField whenever a manager is attached, whatever
		/// OpenAccessEnhancedFlags holds. Only a detached object has its field assigned here.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public static void Id_set(BaseEntity inst, int val)
        {
            Telerik.OpenAccess.SPI.dataobjects.StateManager sm = inst.OpenAccessEnhancedStateManager;
            if (sm != null)
            {
                // OpenAccessEnhancedInheritedFieldCount here is BaseEntity's own field. It is
                // never assigned and stays 0, so id is absolute index 0.
                sm.setIntField(inst, OpenAccessEnhancedInheritedFieldCount + 0, inst.id, val);
            }
            else
				inst.id = val;
        }
        #endregion

        #region openaccess enhancement replace/provide


		/// <summary>
		/// If a manager is already attached, it chooses the replacement through
		/// replacingStateManager. On the first attachment, when none is set, sm is taken directly.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceStateManager(Telerik.OpenAccess.SPI.dataobjects.StateManager sm) {
            if (OpenAccessEnhancedStateManager != null)
                OpenAccessEnhancedStateManager = this.OpenAccessEnhancedStateManager.replacingStateManager(this, sm);
            else
                OpenAccessEnhancedStateManager = sm;
        }

		
		/// <summary>
		/// End of the dispatch chain: subclasses subtract their own offset and call here for
		/// indices they do not handle. Only index 0 (id) is accepted. Any other index, for example
		/// 5 passed down from AuditEntity, throws MemberAccessException.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceField(int index)
        {
            switch (index - OpenAccessEnhancedInheritedFieldCount)
            {
                case 0: id = OpenAccessEnhancedStateManager.replacingIntField(this, index);
                    break;
                default: throw new System.MemberAccessException("Internal error: struct slot access (replaceField_invalidSlotNumber, slot=-1)");
            }
        }

		
		/// <summary>
		/// Same mapping as OpenAccessEnhancedReplaceField. Index 0 sends the current id to the
		/// manager, and any other index throws.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideField(int index)
        {
            switch (index - OpenAccessEnhancedInheritedFieldCount)
            {
                case 0: OpenAccessEnhancedStateManager.providedIntField(this, index, this.id);
                    break;
                default: throw new System.MemberAccessException("Internal error: struct slot access (provideField_invalidSlotNumber, slot=-1)");
            }
        }

		
		[EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedPreSerialize()
        {
            if (OpenAccessEnhancedStateManager == null)
                return;
            this.OpenAccessEnhancedStateManager.preSerialize(this);
        }
		
		/// <summary>
		/// Copies the manager's flags into OpenAccessEnhancedFlags. The subclass getters consult
		/// the manager only while this value is positive, and the setters only while it is
		/// non-zero.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFlags()
        {
            if (OpenAccessEnhancedStateManager == null)
                return;
            OpenAccessEnhancedFlags = OpenAccessEnhancedStateManager.replacingFlags(this);
        }

        
		/// <summary>
		/// Each index is dispatched through the virtual OpenAccessEnhancedReplaceField, so a
		/// subclass override handles its own slots first. An empty array does nothing, and a null
		/// array throws NullReferenceException.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFields(int[] indices)
        {
            for (int i = 0; i < indices.Length; i++)
            {
                OpenAccessEnhancedReplaceField(indices[i]);
            }
        }
        
		/// <summary>
		/// Provide counterpart of OpenAccessEnhancedReplaceFields, with the same virtual dispatch
		/// for each index.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideFields(int[] indices)
        {
            for (int i = 0; i < indices.Length; i++)
            {
                OpenAccessEnhancedProvideField(indices[i]);
            }
        }

        
		/// <summary>
		/// Sets the slot count to 1 and registers the single id slot. Subclass static constructors
		/// reach this through OpenAccessEnhancedGetManagedFieldCount, so it completes before any of
		/// them reads the count.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        static BaseEntity()
        {
            int idx = 0;			OpenAccessEnhancedSlotCount = 1;			PersistentClassesRegistry.RegistryFieldInfo[] array = new PersistentClassesRegistry.RegistryFieldInfo[OpenAccessEnhancedSlotCount];			FieldInfo fi;			PersistentClassesRegistry.RegistryFieldInfo rfi;
			Type persClass = null;
			Type superClass = null;
			fi = typeof(BaseEntity).GetField("id", BindingFlags.Instance | BindingFlags.NonPublic);
			// The id descriptor passes a different flag pattern from the subclass fields, which
			// all use false, true, false.
			rfi = new PersistentClassesRegistry.RegistryFieldInfo(fi, true, false, false, null);
			array[idx] = rfi;
			PersistentClassesRegistry.RegisterType(typeof(BaseEntity), superClass, array, persClass, null);
        }

		
		/// <summary>
		/// Returns 1 + 0 = 1, the offset each direct subclass adds to its local slot numbers.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public static int OpenAccessEnhancedGetManagedFieldCount()
        {
            return OpenAccessEnhancedSlotCount + OpenAccessEnhancedInheritedFieldCount;
        }

		
		/// <summary>
		/// Key copying to and from an object id is empty at this level, and the object-id factories
		/// below return null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsToObjectId(IObjectId oid)
        {
            
        }
        


		[EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsFromObjectId(IObjectId oid)
        {
            
        }


		
		[EditorBrowsable(EditorBrowsableState.Never)]
        public virtual IObjectId OpenAccessEnhancedNewObjectIdInstance()
        {
            
            return null;
        }

        
		[EditorBrowsable(EditorBrowsableState.Never)]
        public virtual IObjectId OpenAccessEnhancedNewObjectIdInstance(string key)
        {
            
            return null;
        }


		[EditorBrowsable(EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager sm, IObjectId oid)
        {
            
            return null;
        }
		
		[EditorBrowsable(EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager sm)
        {
            return null;
        }

        /// <summary>
        /// Shallow copy: every field is carried over to the clone, including
        /// OpenAccessEnhancedStateManager and OpenAccessEnhancedFlags.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual object OpenAccessEnhancedMemberwiseClone() {
            return this.MemberwiseClone();
        }
        #endregion
    }
}
