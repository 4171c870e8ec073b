/*
 * Tests InteractDatabase with xunit: each test builds an Interact asset from bare ids, sets it
 * into the private interact field by reflection, then checks lookups before and after
 * InitDatabase, including re-initialisation and bad input.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Undying.Tests
{
    public class InteractDatabaseTests
    {
        private static Interact NewInteract(params string[] ids)
        {
            Interact interact = ScriptableObject.CreateInstance<Interact>();
            // Each row carries only its id; every other field keeps its default.
            interact.dataArray = ids.Select(id => new InteractData { Interactid = id }).ToArray();
            return interact;
        }

        // Fills the private serialized field as the engine does from the inspector.
        private static InteractDatabase NewDatabase(Interact interact)
        {
            InteractDatabase database = ScriptableObject.CreateInstance<InteractDatabase>();
            typeof(InteractDatabase).GetField("interact", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(database, interact);
            return database;
        }

        [Fact]
        public void NewInteractAssetHasEmptyDataArray()
        {
            Interact interact = ScriptableObject.CreateInstance<Interact>();

            Assert.NotNull(interact.dataArray);
            Assert.Empty(interact.dataArray);
        }

        [Fact]
        public void LookupsAnswerFromTheAssetRowsAfterInit()
        {
            Interact interact = NewInteract("open_door", "talk");
            InteractDatabase database = NewDatabase(interact);

            // Lookups are expected to miss until InitDatabase has read the asset, even though the
            // rows already exist.
            Assert.Null(database.GetData("talk"));

            database.InitDatabase();

            // Same checks identity, so the database must return the asset's own row object.
            Assert.Same(interact.dataArray[1], database.GetData("talk"));
            Assert.Null(database.GetData("unknown"));
            Assert.Null(database.GetData(""));
            Assert.Null(database.GetData(null));
            // Both sides are sorted by id because GetAllData's order is not asserted.
            Assert.Equal(interact.dataArray.OrderBy(d => d.Interactid), database.GetAllData().OrderBy(d => d.Interactid));
            Assert.True(database.CheckContainData("open_door"));
            Assert.False(database.CheckContainData("unknown"));
            // Unlike GetData, which gives null for a null id, CheckContainData is expected to
            // throw.
            Assert.Throws<ArgumentNullException>(() => database.CheckContainData(null));
        }

        [Fact]
        public void InitAgainDropsIdsNoLongerInTheAsset()
        {
            Interact interact = NewInteract("open_door", "talk");
            InteractDatabase database = NewDatabase(interact);
            database.InitDatabase();

            // The second InitDatabase must rebuild from the new rows, not add to the old ones.
            interact.dataArray = NewInteract("sit").dataArray;
            database.InitDatabase();

            Assert.False(database.CheckContainData("talk"));
            Assert.True(database.CheckContainData("sit"));
            Assert.Single(database.GetAllData());
        }

        [Fact]
        public void InitThrowsOnBadRowsOrMissingAsset()
        {
            // Duplicate ids, a null id and an unset asset each throw a distinct exception type.
            Assert.Throws<ArgumentException>(() => NewDatabase(NewInteract("talk", "talk")).InitDatabase());
            Assert.Throws<ArgumentNullException>(() => NewDatabase(NewInteract("talk", null)).InitDatabase());
            Assert.Throws<NullReferenceException>(() => NewDatabase(null).InitDatabase());
        }
    }
}
