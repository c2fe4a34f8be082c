/*
 * Drives an Application directly through a recording proxy used as its state manager. Slots 0 to 4
 * are loaded into Id and the audit fields, provided back in reverse order, and the test checks
 * that assigning Id goes to the manager instead of the field. Ints travel as int calls and
 * DateTimes as object calls.
 */
using System.Reflection;
using Telerik.OpenAccess.SPI.dataobjects;
using Xunit;

namespace ConsoleApplication48.Tests
{
    public class EnhancementTests
    {
        /// <summary>
        /// A state manager that hands out the values of its slots and records what the entity calls.
        /// </summary>
        public class SlotManager : DispatchProxy
        {
            public Dictionary<int, object> Slots = new Dictionary<int, object>();
            public List<string> Calls = new List<string>();

            protected override object Invoke(MethodInfo method, object[] args)
            {
                // Hands back the new manager, so the entity keeps the proxy attached.
                if (method.Name == "replacingStateManager")
                    return args[1];
                // Every other replacing call returns the value stored under the field number in
                // args[1]; a slot that was never set throws.
                if (method.Name.StartsWith("replacing"))
                    return Slots[(int)args[1]];
                // Records the call name and its arguments after the entity, for example
                // "setIntField 0 7 8".
                Calls.Add(method.Name + " " + string.Join(" ", args.Skip(1)));
                return null;
            }
        }

        [Fact]
        public void EnhancementMovesEachSlotBetweenItsFieldAndTheStateManager()
        {
            StateManager manager = DispatchProxy.Create<StateManager, SlotManager>();
            var slots = (SlotManager)(object)manager;
            var createdOn = new DateTime(2026, 1, 2);
            var modifiedOn = new DateTime(2026, 3, 4);
            slots.Slots = new Dictionary<int, object> { [0] = 7, [1] = 11, [2] = createdOn, [3] = 12, [4] = modifiedOn };
            var application = new Application();

            application.OpenAccessEnhancedReplaceStateManager(manager);
            application.OpenAccessEnhancedReplaceFields(new[] { 0, 1, 2, 3, 4 });
            Assert.Equal((7, 11, createdOn, 12, modifiedOn),
                (application.Id, application.CreatedByUserId, application.CreatedOnDate, application.LastModifiedByUserId, application.LastModifiedOnDate));

            application.OpenAccessEnhancedProvideFields(new[] { 4, 3, 2, 1, 0 });
            // With a manager attached, the assignment is only reported as setIntField 0 7 8, which
            // this proxy records without changing the slot, so Id still reads 7.
            application.Id = 8;
            Assert.Equal(7, application.Id);
            Assert.Equal(new[] { "providedObjectField 4 " + modifiedOn, "providedIntField 3 12", "providedObjectField 2 " + createdOn,
                "providedIntField 1 11", "providedIntField 0 7", "setIntField 0 7 8" }, slots.Calls);
            // Field 5 lies beyond the five slots the test uses, and replacing it is expected to
            // throw MemberAccessException.
            Assert.Throws<MemberAccessException>(() => application.OpenAccessEnhancedReplaceField(5));
        }
    }
}
