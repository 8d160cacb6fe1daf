using GalbeRo.ObjectModel;

namespace GalbeRo.WindowsForms
{
    /// <summary>
    /// A layer of markers, lines and areas on a GalbeRoControl. Any change to its lists, or to
    /// its visibility, redraws the control it is on.
    /// </summary>
    public class GalbeRoOverlay
    {
        private bool isVisibile = true;

        private GalbeRoControl control;

        /// <summary>
        /// The layer's key, given when it is made.
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// The name shown for the layer.
        /// </summary>
        public string Name { get; set; }

        public readonly ObservableCollectionThreadSafe<GalbeRoMarker> Markers = new ObservableCollectionThreadSafe<GalbeRoMarker>();

        public readonly ObservableCollectionThreadSafe<GalbeRoPolygon> Polygons = new ObservableCollectionThreadSafe<GalbeRoPolygon>();

        public readonly ObservableCollectionThreadSafe<GalbeRoRoute> Routes = new ObservableCollectionThreadSafe<GalbeRoRoute>();

        /// <summary>
        /// Whether the layer is drawn and answers the mouse.
        /// </summary>
        public bool IsVisibile
        {
            get { return isVisibile; }
            set
            {
                isVisibile = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The control the layer is on; set by the control's Overlays list.
        /// </summary>
        public GalbeRoControl Control
        {
            get { return control; }
            internal set
            {
                control = value;
                Invalidate();
            }
        }

        public GalbeRoOverlay(string id)
        {
            Id = id;
            Markers.CollectionChanged += ItemsChanged;
            Polygons.CollectionChanged += ItemsChanged;
            Routes.CollectionChanged += ItemsChanged;
        }

        /// <summary>
        /// Removes every marker, line and area.
        /// </summary>
        public void Clear()
        {
            Markers.Clear();
            Polygons.Clear();
            Routes.Clear();
        }

        private void ItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Invalidate();
        }

        private void Invalidate()
        {
            if (control != null)
            {
                control.InvalidateFromAnyThread();
            }
        }
    }
}
