// Stand-in for the ORM runtime's enhancement contract, which no registry serves: the types that the
// enhanced entities implement, call and register with, written from those callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Telerik.OpenAccess.SPI;
using Telerik.OpenAccess.SPI.dataobjects;

namespace Telerik.OpenAccess.SPI
{
    public interface IObjectId
    {
    }

    public interface IPersistenceManager
    {
    }
}

namespace Telerik.OpenAccess.SPI.dataobjects
{
    /// <summary>
    /// Implemented by the enhanced entities; the runtime drives loading through these members.
    /// </summary>
    public interface PersistenceCapable
    {
        void OpenAccessEnhancedReplaceStateManager(StateManager sm);
        void OpenAccessEnhancedReplaceFlags();
        void OpenAccessEnhancedReplaceFields(int[] indices);
    }

    /// <summary>
    /// What an enhanced entity calls on the manager attached to it. Slots are absolute field numbers
    /// across the class hierarchy, as PersistentClassesRegistry gives them.
    /// </summary>
    public interface StateManager
    {
        bool isPersistent(PersistenceCapable pc);
        bool isTransactional(PersistenceCapable pc);
        bool isNew(PersistenceCapable pc);
        bool isDirty(PersistenceCapable pc, string member);
        bool isDeleted(PersistenceCapable pc);
        void makeDirty(PersistenceCapable pc, string member);
        IPersistenceManager GetPersistenceManager(PersistenceCapable pc);
        IObjectId getObjectId(PersistenceCapable pc);
        StateManager replacingStateManager(PersistenceCapable pc, StateManager sm);
        short replacingFlags(PersistenceCapable pc);
        void preSerialize(PersistenceCapable pc);
        bool isLoaded(PersistenceCapable pc, int field);
        int getIntField(PersistenceCapable pc, int field, int currentValue);
        bool getBooleanField(PersistenceCapable pc, int field, bool currentValue);
        object getObjectField(PersistenceCapable pc, int field, object currentValue);
        void setIntField(PersistenceCapable pc, int field, int currentValue, int newValue);
        void setBooleanField(PersistenceCapable pc, int field, bool currentValue, bool newValue);
        void setObjectField(PersistenceCapable pc, int field, object currentValue, object newValue);
        int replacingIntField(PersistenceCapable pc, int field);
        bool replacingBooleanField(PersistenceCapable pc, int field);
        object replacingObjectField(PersistenceCapable pc, int field);
        void providedIntField(PersistenceCapable pc, int field, int currentValue);
        void providedBooleanField(PersistenceCapable pc, int field, bool currentValue);
        void providedObjectField(PersistenceCapable pc, int field, object currentValue);
    }

    /// <summary>
    /// Hands a loaded row's values to an entity's registered fields, by absolute slot. Nothing
    /// saves, so no changes are tracked: the members that loading never reaches are not supported.
    /// </summary>
    internal sealed class LoadingStateManager : StateManager
    {
        internal readonly Dictionary<int, object> Values = new Dictionary<int, object>();

        internal void Load(PersistenceCapable pc)
        {
            pc.OpenAccessEnhancedReplaceStateManager(this);
            pc.OpenAccessEnhancedReplaceFlags();
            pc.OpenAccessEnhancedReplaceFields(Values.Keys.ToArray());
            pc.OpenAccessEnhancedReplaceStateManager(null);
        }

        public StateManager replacingStateManager(PersistenceCapable pc, StateManager sm) => sm;
        public short replacingFlags(PersistenceCapable pc) => 0;
        public int replacingIntField(PersistenceCapable pc, int field) => (int)(Values[field] ?? 0);
        public bool replacingBooleanField(PersistenceCapable pc, int field) => (bool)(Values[field] ?? false);
        public object replacingObjectField(PersistenceCapable pc, int field) => Values[field];

        public bool isPersistent(PersistenceCapable pc) => throw new NotSupportedException();
        public bool isTransactional(PersistenceCapable pc) => throw new NotSupportedException();
        public bool isNew(PersistenceCapable pc) => throw new NotSupportedException();
        public bool isDirty(PersistenceCapable pc, string member) => throw new NotSupportedException();
        public bool isDeleted(PersistenceCapable pc) => throw new NotSupportedException();
        public void makeDirty(PersistenceCapable pc, string member) => throw new NotSupportedException();
        public IPersistenceManager GetPersistenceManager(PersistenceCapable pc) => throw new NotSupportedException();
        public IObjectId getObjectId(PersistenceCapable pc) => throw new NotSupportedException();
        public void preSerialize(PersistenceCapable pc) => throw new NotSupportedException();
        public bool isLoaded(PersistenceCapable pc, int field) => throw new NotSupportedException();
        public int getIntField(PersistenceCapable pc, int field, int currentValue) => throw new NotSupportedException();
        public bool getBooleanField(PersistenceCapable pc, int field, bool currentValue) => throw new NotSupportedException();
        public object getObjectField(PersistenceCapable pc, int field, object currentValue) => throw new NotSupportedException();
        public void setIntField(PersistenceCapable pc, int field, int currentValue, int newValue) => throw new NotSupportedException();
        public void setBooleanField(PersistenceCapable pc, int field, bool currentValue, bool newValue) => throw new NotSupportedException();
        public void setObjectField(PersistenceCapable pc, int field, object currentValue, object newValue) => throw new NotSupportedException();
        public void providedIntField(PersistenceCapable pc, int field, int currentValue) => throw new NotSupportedException();
        public void providedBooleanField(PersistenceCapable pc, int field, bool currentValue) => throw new NotSupportedException();
        public void providedObjectField(PersistenceCapable pc, int field, object currentValue) => throw new NotSupportedException();
    }
}

namespace Telerik.OpenAccess.RT
{
    /// <summary>
    /// Records, for each enhanced class, its managed fields in slot order and its persistent
    /// superclass, whose fields come first in the absolute slot numbering.
    /// </summary>
    public static class PersistentClassesRegistry
    {
        private static readonly Dictionary<Type, (RegistryFieldInfo[] Fields, Type SuperClass)> types = new Dictionary<Type, (RegistryFieldInfo[], Type)>();

        public static void RegisterType(Type type, Type persClass, RegistryFieldInfo[] fields, Type superClass, object options)
        {
            lock (types)
                types[type] = (fields, superClass);
        }

        /// <summary>
        /// A registered field's absolute slot: the registered superclasses' field counts plus its
        /// position in its class's registration; -1 for a field that is not registered.
        /// </summary>
        internal static int SlotOf(FieldInfo field)
        {
            for (Type t = field.DeclaringType; t != null; t = t.BaseType)
                RuntimeHelpers.RunClassConstructor(t.TypeHandle);
            lock (types)
            {
                if (!types.TryGetValue(field.DeclaringType, out var registered))
                    return -1;
                int slot = Array.FindIndex(registered.Fields, f => f.Field == field);
                if (slot < 0)
                    return -1;
                for (Type t = registered.SuperClass; t != null; t = types[t].SuperClass)
                    slot += types[t].Fields.Length;
                return slot;
            }
        }

        public class RegistryFieldInfo
        {
            public RegistryFieldInfo(FieldInfo field, bool primaryKey, bool defaultFetchGroup, bool embedded, object options)
            {
                Field = field;
            }

            public FieldInfo Field { get; }
        }
    }
}
