// Stand-in for Syncfusion's SfCarousel (Syncfusion.Xamarin.SfCarousel), which is not served here.
// It shows the ItemContent view of each SfCarouselItem in ItemsSource; it does no layout of its own.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Syncfusion.SfCarousel.XForms
{
    public enum ViewMode { Default, Linear }

    public class SfCarouselItem
    {
        public View ItemContent { get; set; }
    }

    public class SelectionChangedEventArgs : EventArgs { }

    public class SfCarousel : Layout<View>
    {
        IEnumerable<SfCarouselItem> itemsSource;

        public IEnumerable<SfCarouselItem> ItemsSource
        {
            get { return itemsSource; }
            set
            {
                itemsSource = value;
                Children.Clear();
                foreach (var item in value ?? new SfCarouselItem[0])
                    Children.Add(item.ItemContent);
            }
        }

        public ViewMode ViewMode { get; set; }
        public int Duration { get; set; }
        public int RotationAngle { get; set; }
        public int Offset { get; set; }
        public int SelectedIndex { get; set; }
        public int ItemHeight { get; set; }
        public int ItemWidth { get; set; }
        public int ItemSpacing { get; set; }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
        }
    }
}
