/*
 * Covers the view-model base layer over a stub entity that counts its calls. TService saves only
 * entities flagged as changed, and passes adds and deletes through. UI_CEntity takes validity from
 * its indexer and equality from the entity Id. UIEntityListConvertor wraps and unwraps lists.
 * ViewAndModifyTViewModel switches between viewing, adding and editing and tells its owner only
 * about real changes. ModifyOnWindowTEntityViewModel lets the window close without asking when
 * nothing is unsaved. The checked-list view models count marks and report each change.
 */
using System.Collections.Generic;
using BaseLib.Services;
using ViewModelBaseSolutions.Items;
using ViewModelBaseSolutions.ModifyVM;
using ViewModelBaseSolutions.Services;
using ViewModelBaseSolutions.UIEntityHelper;
using ViewSolutions.Selection;
using Xunit;

namespace PMS.Tests.ViewModelBaseSolutions
{
    public class ViewModelBaseSolutionsTests
    {
        /// <summary>
        /// Counts Save, AddComplex and DeleteWithImitator calls; Save and AddComplex clear the
        /// change flag, and AddComplex sets Id to 10, which the add test checks.
        /// </summary>
        private class TestEntity : DBServices.IEntity
        {
            public int Id { get; set; }
            public string Name;
            public bool WasPropertiesValuesChanged { get; set; }
            public int Saves, Adds, Deletes;
            public bool Save() { Saves++; WasPropertiesValuesChanged = false; return true; }
            public bool SaveComplex() { return Save(); }
            public void AddComplex() { Adds++; Id = 10; WasPropertiesValuesChanged = false; }
            public void DeleteWithImitator() { Deletes++; }
        }

        /// <summary>
        /// The Name setter writes through to the entity and raises its change flag; the service
        /// test relies on that flag to expect a real save.
        /// </summary>
        private class UI_Test : UI_CEntity<TestEntity>
        {
            public UI_Test() { }
            public UI_Test(TestEntity entity) : base(entity) { }
            public string Name
            {
                get { return _entity.Name; }
                set { _entity.Name = value; _entity.WasPropertiesValuesChanged = true; RaisePropertyChanged(() => Name); }
            }
            /// <summary>
            /// Only Name is validated: a null or empty Name yields "empty", which the validity test
            /// expects to appear as Error.
            /// </summary>
            public override string this[string columnName]
            {
                get { return columnName == "Name" && string.IsNullOrEmpty(Name) ? "empty" : null; }
            }
        }

        /// <summary>
        /// Supplies Viewed for viewing, a fresh model named "new" for adding and Edited for
        /// editing, while Add and Save go through TService.
        /// </summary>
        private class TestModifyViewModel : ViewAndModifyTViewModel<UI_Test>
        {
            public UI_Test Viewed, Edited;
            public TestModifyViewModel(AfterSavingChanges onChanged) : base(onChanged) { }
            protected override UI_Test GetTModelForViewing() { return Viewed; }
            protected override UI_Test GetTModelForAdding() { return new UI_Test { Name = "new" }; }
            protected override UI_Test GetTModelForEditing() { return Edited; }
            protected override bool Add(UI_Test obj) { return new TService<UI_Test>().Add(obj); }
            protected override bool Save(UI_Test obj, out bool changes) { return new TService<UI_Test>().Save(obj, out changes); }
        }

        private class TestWindowViewModel : ModifyOnWindowTEntityViewModel<UI_Test>
        {
            public UI_Test Edited;
            protected override UI_Test GetTModelForEditing() { return Edited; }
            /// <summary>
            /// Exposes the protected closing check; the test reads true as closing allowed without
            /// a prompt.
            /// </summary>
            public bool AskClosing() { return OnClosingWindow(); }
        }

        [Fact]
        public void Service_SavesOnlyChangedEntity_AddsAndDeletes()
        {
            var entity = new TestEntity { Id = 5 };
            var ui = new UI_Test(entity);
            var service = new TService<UI_Test>();

            // The change flag is still false, so no entity save is expected and changes comes back
            // false.
            Assert.True(service.Save(ui, out bool changed));
            Assert.False(changed);
            Assert.Equal(0, entity.Saves);

            ui.Name = "x";
            Assert.True(ui.WasPropertiesValuesChanged);
            Assert.True(service.Save(ui, out changed));
            Assert.True(changed);
            Assert.Equal(1, entity.Saves);
            Assert.False(ui.WasPropertiesValuesChanged);

            // Add and Delete are expected to reach the entity once each even though the change
            // flag is now false.
            Assert.True(service.Add(ui));
            Assert.True(service.Delete(ui));
            Assert.Equal(1, entity.Adds);
            Assert.Equal(1, entity.Deletes);
        }

        [Fact]
        public void ViewEntity_ValidityFollowsIndexer_EqualityFollowsSavedId()
        {
            // The default wrapper leaves Name null, so the indexer reports "empty" and the model
            // is invalid.
            var ui = new UI_Test();
            Assert.False(ui.IsValid());
            Assert.Equal("empty", ui.Error);
            ui.Name = "x";
            Assert.True(ui.IsValid());
            Assert.Null(ui.Error);

            // Equal Ids make equal wrappers even over two distinct entity objects.
            Assert.Equal(new UI_Test(new TestEntity { Id = 3 }), new UI_Test(new TestEntity { Id = 3 }));
            Assert.NotEqual(new UI_Test(new TestEntity { Id = 3 }), new UI_Test(new TestEntity { Id = 4 }));
            // Two wrappers over new entities are expected to differ even though neither Id was
            // set.
            Assert.NotEqual(new UI_Test(), new UI_Test());
        }

        [Fact]
        public void Convertor_WrapsAndUnwrapsEntities_NullStaysNull()
        {
            var entities = new List<TestEntity> { new TestEntity { Id = 1 }, new TestEntity { Id = 2 } };
            // Conversion keeps order, so Ids read back as 1, 2, and unwrapping yields the same
            // entity instances.
            List<UI_Test> uiList = UIEntityListConvertor.Convert<TestEntity, UI_Test>(entities);

            Assert.Equal(new[] { 1, 2 }, uiList.ConvertAll(i => i.Id));
            Assert.Equal(entities, UIEntityListConvertor.GetTEntityList<UI_Test, TestEntity>(uiList));
            // A null list is expected to convert to null, not to an empty list.
            Assert.Null(UIEntityListConvertor.Convert<TestEntity, UI_Test>(null));
        }

        [Fact]
        public void ViewAndModify_AddsAndTellsOwner_UnchangedEditTellsNoOne_CancelReturnsToViewing()
        {
            var told = new List<UI_Test>();
            var viewed = new UI_Test(new TestEntity { Id = 1, Name = "a" });
            // told.Add is the owner callback, so each notification appends the model it was given.
            var vm = new TestModifyViewModel(told.Add) { Viewed = viewed, Edited = new UI_Test(new TestEntity { Id = 1, Name = "a" }) };

            vm.Initialize_ActionAdd();
            var added = vm.ModifyTModel;
            vm.SaveCommand.Execute();
            // Saving the new model notifies the owner once, AddComplex gives it Id 10, and the
            // view model returns to view mode showing Viewed.
            Assert.Equal(new[] { added }, told);
            Assert.Equal(10, added.Id);
            Assert.Equal(ActionMode.View, vm.Action);
            Assert.Same(viewed, vm.ModifyTModel);

            vm.Initialize_ActionEdit();
            Assert.Equal(ActionMode.Edit, vm.Action);
            // Edited is unchanged, so this save is expected to tell no one and told keeps one
            // entry.
            vm.SaveCommand.Execute();
            Assert.Single(told);

            vm.Initialize_ActionEdit();
            vm.ModifyTModel.Name = "b";
            // Cancelling after a change returns to Viewed and leaves the edited entity unsaved.
            vm.CancelCommand.Execute();
            Assert.Equal(ActionMode.View, vm.Action);
            Assert.Same(viewed, vm.ModifyTModel);
            Assert.Equal(0, vm.Edited.GetEntity().Saves);
        }

        [Fact]
        public void ModifyOnWindow_ClosesWithoutAskingWhenNothingChangedOrAfterSaving()
        {
            var vm = new TestWindowViewModel { Edited = new UI_Test(new TestEntity { Id = 2, Name = "a" }) };
            vm.Initialize_ActionEdit();
            // Right after entering edit mode with no change, closing is allowed.
            Assert.True(vm.AskClosing());

            vm.ModifyTModel.Name = "b";
            vm.SaveCommand.Execute();
            // A successful save is expected to set IsCloseView, and since saving clears the change
            // flag, closing no longer needs a prompt.
            Assert.True(vm.IsCloseView);
            Assert.Equal(1, vm.Edited.GetEntity().Saves);
            Assert.True(vm.AskClosing());
        }

        [Fact]
        public void CheckedLists_CountMarksAndCallBackOnEachChange()
        {
            var changes = 0;
            // The predicate preselects values above 1, so 2 of the 3 start checked.
            var list = new ListCheckedItemViewModel<int>(new[] { 1, 2, 3 }, i => i > 1, () => changes++);
            Assert.Equal(2, list.Selected);
            Assert.Equal(3, list.All);

            list[0].IsChecked = true;
            list[2].IsChecked = false;
            Assert.Equal(new[] { 1, 2 }, list.GetSelectedTList());
            Assert.Equal(new[] { 3 }, list.GetUnSelectedTList());
            // Each IsChecked change calls back once; after checking item 0 and unchecking item 2,
            // values 1 and 2 are selected.
            Assert.Equal(2, changes);

            var filterChanges = 0;
            // The second list gives the preselected items; Clear is expected to empty the
            // selection and call back once.
            var filter = new MultiSelectPanelViewModel<string>(new List<string> { "a", "b" }, new List<string> { "b" }, () => filterChanges++);
            Assert.Equal(new[] { "b" }, filter.SelectedItems);
            filter.Clear();
            Assert.Empty(filter.SelectedItems);
            Assert.Equal(1, filterChanges);
        }
    }
}
