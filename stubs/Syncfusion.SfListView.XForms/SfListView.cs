// Stand-in for Syncfusion's SfListView (Syncfusion.Xamarin.SfListView), which is not served here.
// It makes one view per item of ItemsSource from ItemTemplate and raises ItemTapped when an item
// is tapped; it does no layout of its own.
using System;
using System.Collections;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    public enum AutoFitMode { None, Height, DynamicHeight }

    public enum Orientation { Vertical, Horizontal }

    public class LayoutBase { }

    public class GridLayout : LayoutBase { }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object itemData)
        {
            ItemData = itemData;
        }

        public object ItemData { get; }
    }

    public class SfListView : Layout<View>
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView), null,
            propertyChanged: (bindable, oldValue, newValue) => ((SfListView)bindable).MakeItems());

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate { get; set; }
        public Color SelectionBackgroundColor { get; set; }
        public AutoFitMode AutoFitMode { get; set; }
        public Orientation Orientation { get; set; }
        public Thickness ItemSpacing { get; set; }
        public double ItemSize { get; set; }
        public LayoutBase LayoutManager { get; set; }

        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        /// <summary>
        /// Items are built only when ItemsSource is set. In this stub, setting ItemTemplate later
        /// rebuilds nothing, and adding items to an observable collection rebuilds nothing.
        /// Syncfusion's SfListView follows collection changes and shows the new items.
        /// </summary>
        void MakeItems()
        {
            Children.Clear();
            if (ItemsSource == null || ItemTemplate == null)
                return;
            foreach (var item in ItemsSource)
            {
                var data = item;
                var tap = new TapGestureRecognizer();
                tap.Tapped += (sender, e) => ItemTapped?.Invoke(this, new ItemTappedEventArgs(data));
                var cell = new ContentView { Content = (View)ItemTemplate.CreateContent(), BindingContext = data };
                cell.GestureRecognizers.Add(tap);
                Children.Add(cell);
            }
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
        }
    }
}
