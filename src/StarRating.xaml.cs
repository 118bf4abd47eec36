/*
 * Draws a game's rating as a row of five stars. When the control is loaded, StarLoaded builds one
 * empty-star image and one full-star image with DrawStar from the color and border-size
 * properties. OnSelectionChanged then fills DynamicGrid with five Image elements, using the full
 * star for each position below the game's rating. It indexes StarImage and uses the star images
 * made in StarLoaded, so Loaded must have fired first. The input handlers take no action and
 * return false.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Unbroken.LaunchBox.Plugins;
using Unbroken.LaunchBox.Plugins.Data;

namespace HexControls
{
    /// <summary>
    /// Interaction logic for StarRating.xaml
    /// </summary>
    public partial class StarRating : UserControl, IBigBoxThemeElementPlugin
    {
        /// <summary>
        /// Lit stars default to red with white outlines and empty stars to black with white
        /// outlines; star one's pen defaults to 10 units wide and star two's to 16.
        /// </summary>
        public static DependencyProperty ColorOnStarOneProperty = DependencyProperty.Register("On Star One Fill Color", typeof(SolidColorBrush), typeof(StarRating), new UIPropertyMetadata(Brushes.Red));
        public static DependencyProperty ColorOnStarOneBorderProperty = DependencyProperty.Register("On Star One Border Color", typeof(SolidColorBrush), typeof(StarRating), new UIPropertyMetadata(Brushes.White));
        public static DependencyProperty ColorOnStarTwoProperty = DependencyProperty.Register("On Star Two Fill Color", typeof(SolidColorBrush), typeof(StarRating), new UIPropertyMetadata(Brushes.Red));
        public static DependencyProperty ColorOnStarTwoBorderProperty = DependencyProperty.Register("On Star Two Border Color", typeof(SolidColorBrush), typeof(StarRating), new UIPropertyMetadata(Brushes.White));

        public static DependencyProperty ColorOffStarOneFillProperty = DependencyProperty.Register("Empty Star One Fill Color", typeof(SolidColorBrush), typeof(StarRating), new UIPropertyMetadata(Brushes.Black));
        public static DependencyProperty ColorOffStarOneBorderProperty = DependencyProperty.Register("Empty Star One Border Color", typeof(SolidColorBrush), typeof(StarRating), new UIPropertyMetadata(Brushes.White));
        public static DependencyProperty ColorOffStarTwoFillProperty = DependencyProperty.Register("Empty Star Two Fill Color", typeof(SolidColorBrush), typeof(StarRating), new UIPropertyMetadata(Brushes.Black));
        public static DependencyProperty ColorOffStarTwoBorderProperty = DependencyProperty.Register("Empty Star Two Border Color", typeof(SolidColorBrush), typeof(StarRating), new UIPropertyMetadata(Brushes.White));
        /// <summary>
        /// Applied as the margin of every star image.
        /// </summary>
        public static DependencyProperty MarginSizeProperty = DependencyProperty.Register("Margin Size", typeof(Thickness), typeof(StarRating), new UIPropertyMetadata(new Thickness(1, 1, 1, 1)));
        public static DependencyProperty BorderStarOneSizeProperty = DependencyProperty.Register("Star One Border Size", typeof(float), typeof(StarRating), new UIPropertyMetadata(10f));
        public static DependencyProperty BorderStarTwoSizeProperty = DependencyProperty.Register("Star Two Border Size", typeof(float), typeof(StarRating), new UIPropertyMetadata(16f));

        public SolidColorBrush ColorOnStarOneFill
        {
            get { return (SolidColorBrush)GetValue(ColorOnStarOneProperty); }
            set { SetValue(ColorOnStarOneProperty, value); }
        }
        public SolidColorBrush ColorOnStarOneBorder
        {
            get { return (SolidColorBrush)GetValue(ColorOnStarOneBorderProperty); }
            set { SetValue(ColorOnStarOneBorderProperty, value); }
        }
        public SolidColorBrush ColorOnStarTwoFill
        {
            get { return (SolidColorBrush)GetValue(ColorOnStarTwoProperty); }
            set { SetValue(ColorOnStarTwoProperty, value); }
        }
        public SolidColorBrush ColorOnStarTwoBorder
        {
            get { return (SolidColorBrush)GetValue(ColorOnStarTwoBorderProperty); }
            set { SetValue(ColorOnStarTwoBorderProperty, value); }
        }

        public SolidColorBrush ColorOffStarOneFill
        {
            get { return (SolidColorBrush)GetValue(ColorOffStarOneFillProperty); }
            set { SetValue(ColorOffStarOneFillProperty, value); }
        }
        public SolidColorBrush ColorOffStarOneBorder
        {
            get { return (SolidColorBrush)GetValue(ColorOffStarOneBorderProperty); }
            set { SetValue(ColorOffStarOneBorderProperty, value); }
        }
        public SolidColorBrush ColorOffStarTwoFill
        {
            get { return (SolidColorBrush)GetValue(ColorOffStarTwoFillProperty); }
            set { SetValue(ColorOffStarTwoFillProperty, value); }
        }
        public SolidColorBrush ColorOffStarTwoBorder
        {
            get { return (SolidColorBrush)GetValue(ColorOffStarTwoBorderProperty); }
            set { SetValue(ColorOffStarTwoBorderProperty, value); }
        }
        public float BorderStarTwoSize
        {
            get { return (float)GetValue(BorderStarTwoSizeProperty); }
            set { SetValue(BorderStarTwoSizeProperty, value); }
        }
        public float BorderStarOneSize
        {
            get { return (float)GetValue(BorderStarOneSizeProperty); }
            set { SetValue(BorderStarOneSizeProperty, value); }
        }
        public Thickness StarsMarginSize
        {
            get { return (Thickness)GetValue(MarginSizeProperty); }
            set { SetValue(MarginSizeProperty, value); }
        }
        /// <summary>
        /// Built in StarLoaded and shared by every star image; each Image points at one of these
        /// two.
        /// </summary>
        private DrawingImage EmptyStar;
        private DrawingImage FullStar;
        /// <summary>
        /// Number of stars; it sizes StarImage and bounds the loop in OnSelectionChanged.
        /// </summary>
        private static int RatingTotal = 5;
        private Image[] StarImage;


        /// <summary>
        /// The star images are built on Loaded, not in the constructor; by then property values set
        /// in markup have been applied.
        /// </summary>
        public StarRating()
        {
            
            
            InitializeComponent();
            this.Loaded += StarLoaded;
            this.Unloaded += StarUnloaded;

            
        }

        /// <summary>
        /// Has an empty body; nothing is released when the control leaves the tree.
        /// </summary>
        private void StarUnloaded(object sender, RoutedEventArgs e)
        {

        }

        private void StarLoaded(object sender, RoutedEventArgs e)
        {
            
            // Colors and pen sizes are read only here, so later changes have no effect until
            // Loaded fires again; a fresh StarImage array also replaces the old one.
            StarImage = new Image[RatingTotal];
            EmptyStar = DrawStar(ColorOffStarOneFill, ColorOffStarOneBorder,ColorOffStarTwoFill, ColorOffStarTwoBorder);
            FullStar = DrawStar(ColorOnStarOneFill, ColorOnStarOneBorder , ColorOnStarTwoFill, ColorOnStarTwoBorder);
        }


        /// <summary>
        /// Builds one star as a DrawingImage from two copies of the same outline, with star two
        /// drawn first and star one on top. Each pen is centered on the outline, so with the
        /// default widths 16 and 10, star two's stroke shows 3 units beyond star one's on each side
        /// (16/2 - 10/2), giving a double border.
        /// </summary>
        private DrawingImage DrawStar(Brush FillStarOneColor,Brush BorderStarOneColor,Brush FillStarTwoColor,Brush BorderStarTwoColor)
        {
            DrawingImage drawing = new DrawingImage();
            var geometryDrawingOne = new GeometryDrawing();
            geometryDrawingOne.Brush = FillStarOneColor;
            // F1 selects the nonzero fill rule. Both drawings parse the same path, so they differ
            // only in brush and pen.
            geometryDrawingOne.Geometry = Geometry.Parse("F1 M 170.056,79.492L 120.957,72.3573L 99.0001,27.8667L 77.0428,72.3573L 27.9455,79.492L 63.4735,114.123L 55.0855,163.023L 99.0001,139.936L 142.915,163.023L 134.528,114.123L 170.056,79.492 Z ");
            geometryDrawingOne.Pen = new Pen(BorderStarOneColor, BorderStarOneSize);
            var geometryDrawingTwo = new GeometryDrawing();
            geometryDrawingTwo.Brush = FillStarTwoColor;
            geometryDrawingTwo.Geometry = Geometry.Parse("F1 M 170.056,79.492L 120.957,72.3573L 99.0001,27.8667L 77.0428,72.3573L 27.9455,79.492L 63.4735,114.123L 55.0855,163.023L 99.0001,139.936L 142.915,163.023L 134.528,114.123L 170.056,79.492 Z ");
            geometryDrawingTwo.Pen = new Pen(BorderStarTwoColor, BorderStarTwoSize);

            var group = new DrawingGroup();
            // Children render in insertion order, so star two sits underneath star one.
            group.Children.Add(geometryDrawingTwo);
            group.Children.Add(geometryDrawingOne);

            drawing.Drawing = group;
            return drawing;
        }

        private void UpdateUI()
        {
            
        }

        /// <summary>
        /// This control handles no input; every handler returns false.
        /// </summary>
        public bool OnDown(bool held)
        {
            return false;
        }

        public bool OnEnter()
        {
            return false;
        }

        public bool OnEscape()
        {
            return false;
        }

        public bool OnLeft(bool held)
        {
            return false;
        }

        public bool OnPageDown()
        {
            return false;
        }

        public bool OnPageUp()
        {
            return false;
        }

        public bool OnRight(bool held)
        {
            return false;
        }

        public void OnSelectionChanged(FilterType filterType, string filterValue, IPlatform platform, IPlatformCategory category, IPlaylist playlist, IGame game)
        {
            DynamicGrid.Children.Clear();
            DynamicGrid.RowDefinitions.Clear();
            DynamicGrid.ColumnDefinitions.Clear();
            DynamicGrid.HorizontalAlignment = HorizontalAlignment.Center;
            DynamicGrid.VerticalAlignment = VerticalAlignment.Center;
           
            // Sets a high-quality scaling mode as an attached value on the full-star image.
            RenderOptions.SetBitmapScalingMode(FullStar, BitmapScalingMode.HighQuality);
            // One star per position: a rating of 3 gives full stars at 0, 1 and 2 and empty ones
            // at 3 and 4. A rating of 0 leaves all five empty, and 5 or more fills all five.
            for (int i = 0; i < RatingTotal; i++)
            {
               
                // New Image objects replace the array's entries each time; the old ones were
                // already removed from the grid by Children.Clear above.
                StarImage[i] = new Image();
                StarImage[i].Source = game.StarRating > i ? FullStar : EmptyStar;
                StarImage[i].Margin = StarsMarginSize;
                // Each star gets its own column, and new columns default to equal star widths, so
                // the five stars share the width evenly.
                DynamicGrid.ColumnDefinitions.Add(new ColumnDefinition());
                Grid.SetColumn(StarImage[i], i);
                DynamicGrid.Children.Add(StarImage[i]);

            }
        }

        public bool OnUp(bool held)
        {
            return false;
        }
    }
}
