/*
 * Splits a game's title into words, writes them to tbTitle with one line break, and moves a
 * trailing number to tbNumber. The break goes at a standalone colon, or after a leading "The" in
 * titles of up to five words, or else halfway through. When the last word is a number, no break is
 * added and the title stays on one line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Unbroken.LaunchBox.Plugins;
using Unbroken.LaunchBox.Plugins.Data;
using System.Text.RegularExpressions;


namespace HexControls
{
    /// <summary>
    /// Interaction logic for Title.xaml
    /// </summary>
    public partial class Title : UserControl, IBigBoxThemeElementPlugin
    {

        public Title()
        {
            InitializeComponent();

        }


        /// <summary>
        /// Accepts digits only, or a Roman numeral up to MMMM. Both patterns are case-sensitive and
        /// also accept the empty string, so "2", "IV" and "" pass while "iv" and "Two" fail.
        /// </summary>
        private bool isNumber(string checkstring)
        {
            Regex validateNumberRegex = new Regex(@"^[0-9]*$");
            Regex validateRomanNumeralsRegex = new Regex(@"^M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3})$");
            if (validateNumberRegex.Match(checkstring).Success || validateRomanNumeralsRegex.Match(checkstring).Success)
            {

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Index of the first word that is exactly ":", or -1 if there is none.
        /// </summary>
        private int indexOfSubTitle(List<string> stringlist)
        {
            return stringlist.IndexOf(":");
        }

        private bool StartsWithSingleLine(string startswithstring)
        {
            if (startswithstring == "The") return true; else return false;
        }

        public void OnSelectionChanged(FilterType filterType, string filterValue, IPlatform platform, IPlatformCategory category, IPlaylist playlist, IGame game)
        {
            tbTitle.Text = string.Empty;
            tbNumber.Text = string.Empty;


            StringBuilder TitleBuilder = new StringBuilder(game.Title.ToString());
            // Adding a space before colons and hyphens lets a colon followed by a space become its
            // own word: "Alpha: Beta" splits into Alpha, :, Beta, while "Alpha:Beta" gives Alpha
            // and :Beta.
            TitleBuilder.Replace(":", " :");
            TitleBuilder.Replace("-", " -");
            // Split(null) breaks on any whitespace; two spaces in a row yield an empty word.
            List<string> TitleWords = TitleBuilder.ToString().Split(null).ToList<string>();

            int TotalWords = TitleWords.Count;
            bool StartsWithSingleText = StartsWithSingleLine(TitleWords[0]);

            int LineBreakPos = 0;
           
           

            int SubtitleLocation = indexOfSubTitle(TitleWords);
            bool IsLastWordANumber = isNumber(TitleWords[TotalWords - 1]);




            if (TitleWords.Any())
            {

                if (SubtitleLocation > 0)
                {
                    LineBreakPos = SubtitleLocation;
                    
                }
                else if (TotalWords <= 5 & StartsWithSingleText)
                {
                    LineBreakPos = 1;
                }
                else if (TotalWords >= 1)
                {
                    // Other titles break halfway: with 3 words the break is at 1, so "Alpha Beta
                    // Gamma" becomes "Alpha " then "Beta Gamma ".
                    LineBreakPos = TotalWords / 2;

                }
                else
                {
                    LineBreakPos = 1;
                }
            }


            for (int i = 0; i < TitleWords.Count; i++)
            {
                // When the last word is a number, these first two branches never match, so no
                // break is written and every word but the last falls to the third branch: "Alpha
                // Beta 2" gives tbTitle "Alpha Beta " and tbNumber "2 ".
                if (i < LineBreakPos & !IsLastWordANumber)
                {
                    tbTitle.Text += TitleWords[i] + " ";
                }
                else if (i == LineBreakPos & !IsLastWordANumber)
                {
                    tbTitle.Text += Environment.NewLine;
                    // The colon word itself is dropped at the break, so "Alpha: Beta" shows "Alpha
                    // " and "Beta " on two lines.
                    if (TitleWords[i] != ":")
                    {
                        tbTitle.Text += TitleWords[i] + " ";

                    }

                }
                else if (i < TotalWords - 1)
                {
                    tbTitle.Text += TitleWords[i] + " ";
                    
                }
                else if (i == TotalWords - 1)
                {
                    
                    if (IsLastWordANumber)
                    {
                        tbNumber.Text += TitleWords[i] + " ";
                        
                    }
                    else
                    {
                        tbTitle.Text += TitleWords[i] + " ";
                    }
                }
            }

           
                
                
           
            
        }

        public bool OnEnter()
        {
            return false;
        }

        public bool OnEscape()
        {
            return false;
        }

        public bool OnUp(bool held)
        {
            return false;
        }

        public bool OnDown(bool held)
        {
            return false;
        }

        public bool OnLeft(bool held)
        {
            return false;
        }

        public bool OnRight(bool held)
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
    }
    
}
