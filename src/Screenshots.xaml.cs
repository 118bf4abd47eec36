/*
 * Shows a random set of a game's screenshots in a row or a column, each in a rounded, colored
 * frame. On each selection, OnSelectionChanged loads the game's images, shuffles them with
 * Shuffle, keeps the ones IsScreenShot accepts, and rebuilds ScreenshotPanel with at most
 * ScreenshotMaxImages frames. Each frame is an outer Border holding a Grid. The Grid is masked by
 * an inner Border whose corner radius comes from InsideRadius, so the picture gets rounded
 * corners. The input handlers take no action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Unbroken.LaunchBox.Plugins;
using Unbroken.LaunchBox.Plugins.Data;
using System.Text.RegularExpressions;


namespace HexControls
{
    /// <summary>
    /// Interaction logic for Screenshots.xaml
    /// </summary>

    public partial class Screenshots : UserControl, IBigBoxThemeElementPlugin
    {
        /// <summary>
        /// Defaults are a horizontal layout, a 10-unit margin, a 5-unit border, a white border, a
        /// 5-unit corner radius and at most four images. Each value is read in OnSelectionChanged,
        /// so a change shows on the next selection.
        /// </summary>
        public static DependencyProperty ScreenshotOrientationProperty = DependencyProperty.Register("Screenshot Panel Orientation", typeof(Orientation), typeof(Screenshots), new UIPropertyMetadata(Orientation.Horizontal));
        public static DependencyProperty MarginSizeProperty = DependencyProperty.Register("Screenshot Margin Size", typeof(Thickness), typeof(Screenshots), new UIPropertyMetadata(new Thickness(10, 10, 10, 10)));
        public static DependencyProperty BorderSizeProperty = DependencyProperty.Register("Screenshot Border Size", typeof(float), typeof(Screenshots), new UIPropertyMetadata(5f));
        public static DependencyProperty ColorBorderProperty = DependencyProperty.Register("Screenshot Border Color", typeof(SolidColorBrush), typeof(Screenshots), new UIPropertyMetadata(Brushes.White));
        public static DependencyProperty CornerRadiusProperty = DependencyProperty.Register("Screenshot Corner Radius", typeof(float), typeof(Screenshots), new UIPropertyMetadata(5f));
        public static DependencyProperty MaxNumberofImagesProperty = DependencyProperty.Register("Screenshot Max Images", typeof(int), typeof(Screenshots), new UIPropertyMetadata(4));
        public Orientation ScreenshotPanelOrientation
        {
            get { return (Orientation)GetValue(ScreenshotOrientationProperty); }
            set { SetValue(ScreenshotOrientationProperty, value); }
        }
        public SolidColorBrush ScreenshotBorderColor
        {
            get { return (SolidColorBrush)GetValue(ColorBorderProperty); }
            set { SetValue(ColorBorderProperty, value); }
        }
        public int ScreenshotMaxImages
        {
            get { return (int)GetValue(MaxNumberofImagesProperty); }
            set { SetValue(MaxNumberofImagesProperty, value); }
        }
        public float ScreenshotBorderSize
        {
            get { return (float)GetValue(BorderSizeProperty); }
            set { SetValue(BorderSizeProperty, value); }
        }
        public Thickness ScreenshotMarginSize
        {
            get { return (Thickness)GetValue(MarginSizeProperty); }
            set { SetValue(MarginSizeProperty, value); }
        }
        public float ScreenshotCornerRadius
        {
            get { return (float)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }
        /// <summary>
        /// Replaced on every selection, then reordered and narrowed in place by the steps in
        /// OnSelectionChanged.
        /// </summary>
        private List<ImageDetails> ImageArray;

        public Screenshots()
        {
            InitializeComponent();
            
        }
        /// <summary>
        /// This control handles no input; every navigation handler returns false.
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
            
             ImageArray = game.GetAllImagesWithDetails().ToList();
             // There is one list per element kind, and entry i of each belongs to the frame built
             // for image i, so every kind is added in the same pass.
             List<Border> BorderList = new List<Border>();
             List<Border> InsideBorderList = new List<Border>();
             List<Image> ImageList = new List<Image>();
             List<Grid> gridlist = new List<Grid>();
             List<ColumnDefinition> columninsidelist = new List<ColumnDefinition>();
             List<ColumnDefinition> ColumnList = new List<ColumnDefinition>();
             List<RowDefinition> RowList = new List<RowDefinition>();

             // Removes the frames, rows and columns of the previous selection so they don't pile
             // up when the next game is shown.
             ScreenshotPanel.Children.Clear();
             ScreenshotPanel.RowDefinitions.Clear();
             ScreenshotPanel.ColumnDefinitions.Clear();
             ScreenshotPanel.HorizontalAlignment = HorizontalAlignment.Center;
             ScreenshotPanel.VerticalAlignment = VerticalAlignment.Center;
             // Shuffling before the limit is applied means a game with more screenshots than the
             // limit shows a different random subset on each selection.
             Shuffle(ImageArray);
             // Keeps only images whose file path and image type both contain "Screenshot" in any
             // letter case, so every image left gets a frame at its own index i.
             ImageArray.RemoveAll(item => !IsScreenShot(item.FilePath) || !IsScreenShot(item.ImageType));
             if (ImageArray.Count > 0)
             {
                 int numimages = GetMin(ImageArray.Count, ScreenshotMaxImages);
                 // Runs min(count, limit) times: with 6 screenshots and a limit of 4, images 0 to
                 // 3 get frames and columns or rows 0 to 3.
                 for (int i = 0; i < ImageArray.Count && i < ScreenshotMaxImages; i++)
                 {

                     if (IsScreenShot(ImageArray[i].ImageType))
                     {


                         BorderList.Add(new Border());
                         InsideBorderList.Add(new Border());
                         gridlist.Add(new Grid());
                         ImageList.Add(new Image());
                         ColumnList.Add(new ColumnDefinition());
                         RowList.Add(new RowDefinition());
                         columninsidelist.Add(new ColumnDefinition());


                        // The outer border uses one brush for both its background and its stroke,
                        // so the ring and the corners cut away by the mask share one color.
                        BorderList[i].Background = ScreenshotBorderColor;
                        BorderList[i].BorderThickness=new Thickness(ScreenshotBorderSize);
                        BorderList[i].BorderBrush = ScreenshotBorderColor;
                        BorderList[i].CornerRadius = new CornerRadius(ScreenshotCornerRadius);

                        InsideBorderList[i].Background = new SolidColorBrush(Colors.White);
                        InsideBorderList[i].CornerRadius = new CornerRadius(InsideRadius(ScreenshotBorderSize,ScreenshotCornerRadius));

                       

                        // The Uri is built from the record's file path, which must be in a form
                        // Uri accepts, such as an absolute path; the bitmap is read from that
                        // file.
                        ImageList[i].Source = new BitmapImage(new Uri(ImageArray[i].FilePath));
                        ImageList[i].Stretch = Stretch.Uniform;
                        BorderList[i].Margin = ScreenshotMarginSize;
                         BorderList[i].Child = gridlist[i];

                         // Horizontal adds one column per frame and vertical adds one row per
                         // frame. New columns and rows default to equal star sizes, so the frames
                         // share the panel evenly.
                         if (ScreenshotPanelOrientation == Orientation.Horizontal)
                         {
                             ScreenshotPanel.ColumnDefinitions.Add(ColumnList[i]);
                             ScreenshotPanel.Children.Add(BorderList[i]);
                             Grid.SetColumn(BorderList[i], i);
                         }
                         else if (ScreenshotPanelOrientation == Orientation.Vertical)
                         {
                             ScreenshotPanel.RowDefinitions.Add(RowList[i]);
                             ScreenshotPanel.Children.Add(BorderList[i]);
                             Grid.SetRow(BorderList[i], i);


                         }

                        // The inner border and the image share the grid's single column, and the
                        // image is drawn on top because it is added second.
                        gridlist[i].ColumnDefinitions.Add(columninsidelist[i]);
                        gridlist[i].Children.Add(InsideBorderList[i]);
                        gridlist[i].Children.Add(ImageList[i]);
                        Grid.SetColumn(ImageList[i],0);
                        // The opacity mask takes its alpha from the rendered inner border, so
                        // image pixels outside its rounded outline become transparent and the
                        // outer frame shows through at the corners.
                        gridlist[i].OpacityMask=new VisualBrush(InsideBorderList[i]);
                    }
                 }
             }
            
        }

        /// <summary>
        /// Corner radius for the inner mask, e.g. border 5 and radius 5 give 5 - 5/2 = 2.5. A zero
        /// border returns the radius unchanged. A radius of zero or less, a radius smaller than
        /// half the border, or a negative border, gives 0.
        /// </summary>
        private static float InsideRadius(float bordersize, float cornerradius)
        {
            float insideradius = 0f;
            if (bordersize == 0f)
            {
                insideradius = cornerradius;
            }
            else
            {
                if (cornerradius <= 0f || bordersize < 0f)
                {
                    insideradius = 0f;

                }
                else
                {
                    insideradius = Math.Max(0f, cornerradius - bordersize / 2);
                }
            }

            return insideradius;

        }
        public bool OnUp(bool held)
        {
            
            return false;
        }
        private static Random rng = new Random();
        /// <summary>
        /// Fisher–Yates shuffle in place: each pass swaps a random slot from 0 to n into position
        /// n, then shrinks n. For four items it draws from 0–3, then 0–2, then 0–1; lists of zero
        /// or one item are left unchanged.
        /// </summary>
        private static void Shuffle<T>(IList<T> list)
        {
            int n = list.Count;
            while (n > 1)
            {
                n--;
                int k = rng.Next(n + 1);
                T value = list[k];
                list[k] = list[n];
                list[n] = value;
            }
        }
 
        /// <summary>
        /// The inline (?i) makes the match ignore case, and the word may appear anywhere in the
        /// string, so a path such as shots/screenshots/a.png matches.
        /// </summary>
        private bool IsScreenShot(string s)
        {
            return Regex.IsMatch(s, "(?i)Screenshot");
        }
        public static int GetMin(int first , int second)
        {

            return (first > second) ? second : first;
        }
    }
}
