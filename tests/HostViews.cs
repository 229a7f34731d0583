/*
 * Gives tests a minimal host side of the MVC layer. A report view builds one view tree per model
 * view, and each item view creates views for its children recursively. Every view registers itself
 * in a dictionary shared by the whole report, so tests can find the view of any model item. Most
 * callbacks do nothing; a few count calls or record the refreshed data, the thread that delivered
 * it and an event to wait on. A single background thread runs GUI work items in arrival order,
 * either waited on or not.
 */
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading;
using Dorlalix.P5.Adhoc.Kernel.Impl;
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;
using Dorlalix.P5.Adhoc.Kernel.Intf;
using Dorlalix.P5.Adhoc.Ui;
using Dorlalix.P5.Adhoc.Ui.Mvc;

namespace Dorlalix.P5.Adhoc.Tests
{
    /// <summary>
    /// The host's part of the MVC layer: minimal views built for a report's model tree.
    /// </summary>
    internal abstract class HostItemView : IAdhocVisualItemView, IAdhocContainerView
    {
        private readonly P5AdhocVisualItem model;
        private readonly HostItemView owner;
        /// <summary>
        /// Shared by every view of one report; maps each model item to the one view built for it.
        /// </summary>
        protected readonly Dictionary<P5AdhocVisualItem, HostItemView> registry;
        /// <summary>
        /// Keys depend on the subclass: the item itself for stack panels and grids, the page for
        /// page controls, and the view itself for a view's single content.
        /// </summary>
        protected readonly Dictionary<object, IAdhocVisualItemView> children = new Dictionary<object, IAdhocVisualItemView>();
        /// <summary>
        /// Counts SelectedIndexOnChange calls so tests can check that the model notified this view.
        /// </summary>
        public int SelectedIndexChanges;

        protected HostItemView(P5AdhocVisualItem model, HostItemView owner, Dictionary<P5AdhocVisualItem, HostItemView> registry)
        {
            this.model = model;
            this.owner = owner;
            this.registry = registry;
            // Registering in the constructor makes each view findable as soon as it exists;
            // Dictionary.Add throws if the same model item is met twice in one report.
            registry.Add(model, this);
        }

        private HostItemView Create(P5AdhocVisualItem model)
        {
            // Chooses the view class by model type; any model that is not a stack panel, grid or
            // page control is cast to P5AdhocFrame, and that cast throws for other types.
            if (model is P5AdhocStackPanel) return new HostStackPanelView((P5AdhocStackPanel)model, this, registry);
            if (model is P5AdhocGrid) return new HostGridView((P5AdhocGrid)model, this, registry);
            if (model is P5AdhocPageControl) return new HostPageControlView((P5AdhocPageControl)model, this, registry);
            return new HostFrameView((P5AdhocFrame)model, this, registry);
        }

        protected void AddChild(object key, P5AdhocVisualItem item)
        {
            // Null items, such as an empty page or a view without content, get no view and no
            // entry in children.
            if (item != null)
            {
                // Create runs the child view's constructor, which builds that child's own subtree
                // before it is stored here.
                children.Add(key, Create(item));
            }
        }

        public void Layout() { }
        public P5AdhocVisualItem GetModel() { return model; }
        public IAdhocContainerView GetOwner() { return owner; }
        /// <summary>
        /// Throws KeyNotFoundException when no child view was stored under that key.
        /// </summary>
        public IAdhocVisualItemView GetItemView(P5AdhocVisualItem itemModel) { return children[itemModel]; }
        public void ItemOnAdd(P5AdhocVisualItem item) { }
        public void ItemOnRemove(P5AdhocVisualItem item) { }
        public void SelectedIndexOnChange() { SelectedIndexChanges++; }
    }

    internal sealed class HostViewView : HostItemView, IAdhocViewView
    {
        public HostViewView(P5AdhocView model, HostItemView owner, Dictionary<P5AdhocVisualItem, HostItemView> registry) : base(model, owner, registry)
        {
            AddChild(this, model.GetContent());
        }

        public void ContentOnChange() { }
        /// <summary>
        /// Throws KeyNotFoundException when the model view had no content, since AddChild then
        /// stored nothing.
        /// </summary>
        public IAdhocVisualItemView GetContentView() { return children[this]; }
        public IAdhocReportView GetReportView() { return null; }
    }

    internal sealed class HostStackPanelView : HostItemView, IAdhocStackPanelView
    {
        public HostStackPanelView(P5AdhocStackPanel model, HostItemView owner, Dictionary<P5AdhocVisualItem, HostItemView> registry) : base(model, owner, registry)
        {
            foreach (P5AdhocVisualItem item in model.GetChildren())
            {
                AddChild(item, item);
            }
        }
    }

    internal sealed class HostGridView : HostItemView, IAdhocGridView
    {
        public HostGridView(P5AdhocGrid model, HostItemView owner, Dictionary<P5AdhocVisualItem, HostItemView> registry) : base(model, owner, registry)
        {
            foreach (P5AdhocVisualItem item in model.GetItems().GetItems(i => i != null))
            {
                AddChild(item, item);
            }
        }

        public void RowOnAdd(P5AdhocRowDefinition row) { }
        public void RowOnRemove(P5AdhocRowDefinition row) { }
        public void ColumnOnAdd(P5AdhocColumnDefinition column) { }
        public void ColumnOnRemove(P5AdhocColumnDefinition column) { }
    }

    internal sealed class HostPageControlView : HostItemView, IAdhocPageControlView
    {
        public HostPageControlView(P5AdhocPageControl model, HostItemView owner, Dictionary<P5AdhocVisualItem, HostItemView> registry) : base(model, owner, registry)
        {
            foreach (P5AdhocPageControlPage page in model.GetPages())
            {
                // Children are keyed by the page, not by its content, so GetPageContent can look
                // them up from the page.
                AddChild(page, page.GetContent());
            }
        }

        public void PageOnAdd(P5AdhocPageControlPage page) { }
        public void PageOnRemove(P5AdhocPageControlPage page) { }

        public IAdhocVisualItemView GetPageContent(P5AdhocPageControlPage page)
        {
            IAdhocVisualItemView content;
            // TryGetValue leaves content null for a page without content instead of throwing.
            children.TryGetValue(page, out content);
            return content;
        }
    }

    internal sealed class HostFrameView : HostItemView, IAdhocFrameView
    {
        private readonly HostVisualizerView visualizer;

        public HostFrameView(P5AdhocFrame model, HostItemView owner, Dictionary<P5AdhocVisualItem, HostItemView> registry) : base(model, owner, registry)
        {
            // A frame without a visualizer keeps the field null, so both getters return null.
            if (model.GetVisualizer() != null)
            {
                visualizer = new HostVisualizerView(model.GetVisualizer(), this);
            }
        }

        public IAdhocVisualizerView GetVisualizer() { return visualizer; }
        /// <summary>
        /// Returns the concrete type so tests can read Refreshed, RefreshThreadId and
        /// RefreshedEvent.
        /// </summary>
        public HostVisualizerView GetHostVisualizer() { return visualizer; }
        public void VisualizerOnChange() { }
        public void VisualDataOnChange() { }
    }

    internal sealed class HostVisualizerView : IAdhocComboVisualizerView, IAdhocSimpleTabControlVisualizerView
    {
        private readonly AdhocVisualizer model;
        private readonly IAdhocFrameView frame;
        public readonly List<IData> Refreshed = new List<IData>();
        public readonly ManualResetEventSlim RefreshedEvent = new ManualResetEventSlim();
        public int RefreshThreadId;
        public int SelectedIndexChanges;

        public HostVisualizerView(AdhocVisualizer model, IAdhocFrameView frame)
        {
            this.model = model;
            this.frame = frame;
        }

        public AdhocVisualizer GetModel() { return model; }
        public IAdhocFrameView GetFrame() { return frame; }
        /// <summary>
        /// Always asks for text data, whatever the visualizer model is.
        /// </summary>
        public DataFormat GetDesiredFormat() { return DataFormat.dfText; }
        public void SelectedIndexOnChange() { SelectedIndexChanges++; }

        public void RefreshData(IData data)
        {
            // Records the data first, then the calling thread's id, and sets the event last, so a
            // test that waits on RefreshedEvent sees both values in place.
            Refreshed.Add(data);
            RefreshThreadId = Thread.CurrentThread.ManagedThreadId;
            RefreshedEvent.Set();
        }
    }

    internal sealed class HostReportView : IAdhocReportView
    {
        private readonly P5AdhocReport model;
        private readonly Dictionary<P5AdhocView, HostViewView> views = new Dictionary<P5AdhocView, HostViewView>();
        private readonly Dictionary<P5AdhocVisualItem, HostItemView> registry = new Dictionary<P5AdhocVisualItem, HostItemView>();

        public HostReportView(P5AdhocReport model)
        {
            this.model = model;
            // Each model view gets a top-level view with no owner; all of them share this report's
            // registry, so Find reaches items in every view.
            foreach (P5AdhocView view in model.GetViews())
            {
                views.Add(view, new HostViewView(view, null, registry));
            }
        }

        public P5AdhocReport GetModel() { return model; }
        /// <summary>
        /// Throws KeyNotFoundException if the default view was not among the views present at
        /// construction, since ViewOnAdd adds nothing.
        /// </summary>
        public IAdhocViewView GetDefaultView() { return views[model.GetDefaultView()]; }
        public IAdhocViewView GetViewView(P5AdhocView viewModel) { return views[viewModel]; }
        public void ViewOnAdd(P5AdhocView view) { }
        public void ViewOnRemove(P5AdhocView view) { }
        public void DefaultViewOnChange() { }

        public HostItemView Find(P5AdhocVisualItem model)
        {
            // Throws KeyNotFoundException for a model item that had no view built.
            return registry[model];
        }
    }

    /// <summary>
    /// The host's GUI thread: one thread that runs the work items in the order they come.
    /// </summary>
    internal sealed class HostGuiThread : AdhocGuiThread
    {
        /// <summary>
        /// Unbounded FIFO queue; the thread takes items in the order Add put them there.
        /// </summary>
        private readonly BlockingCollection<GuiThreadWorkItem> queue = new BlockingCollection<GuiThreadWorkItem>();
        private readonly Thread thread;

        public HostGuiThread()
        {
            // GetConsumingEnumerable blocks while the queue is empty and does not end, because
            // nothing calls CompleteAdding.
            thread = new Thread(() => { foreach (GuiThreadWorkItem item in queue.GetConsumingEnumerable()) item(); });
            // A background thread does not keep the test process alive after the tests finish.
            thread.IsBackground = true;
            thread.Start();
        }

        public int GetThreadId() { return thread.ManagedThreadId; }

        public override void AsyncExecute(GuiThreadWorkItem workItem)
        {
            // Returns at once; the item runs later on the GUI thread, after everything queued
            // before it.
            queue.Add(workItem);
        }

        public override void SyncExecute(GuiThreadWorkItem workItem)
        {
            // Blocks until the wrapped item has run after all earlier items; calling this from the
            // GUI thread itself would wait forever, since that thread is the one waiting.
            ManualResetEventSlim done = new ManualResetEventSlim();
            queue.Add(() => { workItem(); done.Set(); });
            done.Wait();
        }
    }
}
