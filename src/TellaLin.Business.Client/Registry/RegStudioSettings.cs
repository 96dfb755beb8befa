/*
 * Loads the studio's display settings from the "TpStudio" registry area into fields when the
 * object is constructed, and writes them all back when Save is called. Each setting maps to one or
 * more named values, read through RegistryBase helpers with a hard-coded default, so a missing
 * value still yields a usable setting. Each font is spread over three stored values (family, size
 * and style) and each color over one. The private GetFont, SetFont and GetColor helpers convert
 * between those stored strings and System.Drawing objects. The properties only hold the loaded
 * values; nothing reaches the registry until Save runs.
 */
using System.Drawing;
using System.Globalization;
using TellaLin.UIDataModel.Settings;

namespace TellaLin.Business.Client.Registry
{
    internal class RegStudioSettings: RegistryBase, IRegTpStudioSettings
    {		
		/// <summary>
		/// Read and written as a plain string, with an empty string as the default when no value is
		/// stored.
		/// </summary>
		private string passwordForClosing;
		private bool anonymizeUserInformations;

        /// <summary>
        /// Stored as two integers, TpStudioWindowWidth and TpStudioWindowHeight, rather than as one
        /// value.
        /// </summary>
        private Size tpStudioWindowSize;
        private bool tpStudioWindowSizeable;
        private bool tpStudioWindowFullScreen;
        private string tpStudioWindowBackground;

        private Size tpProjectWindowSize;
        private bool tpProjectWindowSizeable;
        private string tpProjectWindowBackground;


        /// <summary>
        /// Each of these four fonts pairs with the color field of the same name below, and the font
        /// and its color are stored under separate keys.
        /// </summary>
        private Font titleFont;
        private Font subTitleFont;
        private Font infoFont;
        private Font textFont;
        private Color titleFontColor;
        private Color subTitleFontColor;
        private Color infoFontColor;
        private Color textFontColor;
        private string titleText;		
		

        /// <summary>
        /// Passes "TpStudio" to RegistryBase and loads every setting at once, so the properties
        /// hold registry or default values as soon as the object exists.
        /// </summary>
        public RegStudioSettings() : base("TpStudio")
        {
            ReadEntries();
        }

        /// <summary>
        /// Reads one font from three values named by appending Familiy, Size and Style to the key;
        /// for example "TitleFont" reads TitleFontFamiliy, TitleFontSize and TitleFontStyle. These
        /// suffixes must match SetFont exactly, or saved fonts are not found again.
        /// </summary>
        private Font GetFont(string key, string defaultFont, int defaultSize, FontStyle defaultStyle)
        {
            string font = GetString(key + "Familiy", defaultFont);
            float size;
            // Size is parsed with the invariant culture, so a value like "22.5" written by SetFont
            // reads back the same on a machine that uses a comma as the decimal separator. A
            // missing or unparsable value falls back to the default size.
            if (!float.TryParse(GetString(key + "Size"), NumberStyles.Float, CultureInfo.InvariantCulture, out size))
                size = defaultSize;
            // The stored integer is cast straight to FontStyle, so a stored 3 gives Bold | Italic.
            int style = GetInteger(key + "Style", (int)defaultStyle);
            // This constructor measures size in points, which matches the SizeInPoints value that
            // SetFont stores.
            return new Font(font, size, (FontStyle)style);
        }

        private void SetFont(string key, Font font)
        {
            WriteString(key + "Familiy", font.FontFamily.Name);
            // SizeInPoints keeps the stored number in points even if the font was created with
            // another unit.
            WriteString(key + "Size", font.SizeInPoints.ToString(CultureInfo.InvariantCulture));
            SetInteger(key + "Style", (int)font.Style);
        }		

        /// <summary>
        /// Reads a color stored either as an ARGB hex number or as a color name, defaulting to
        /// "Black" when nothing is stored.
        /// </summary>
        private Color GetColor(string key)
        {
            string name = GetString(key, Color.Black.Name);
            int argb;
            // Hex is tried first: "FF0000FF" parses to 0xFF0000FF, which FromArgb turns into
            // opaque blue. A non-hex string such as "Red" fails the parse and is looked up by
            // name. This covers both forms that Color.Name produces in Save: a known color name,
            // or the ARGB hex of an unnamed color.
            return int.TryParse(name, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out argb) ? Color.FromArgb(argb) : Color.FromName(name);
        }

		/// <summary>
		/// Runs from the constructor and overwrites every property from the registry, using the
		/// literals here as defaults, so calling it again discards unsaved changes.
		/// </summary>
		protected void ReadEntries()
        {
 			PasswordForClosing = GetString("PasswordForClosing", string.Empty);
			AnonymizeUserInformations = GetBoolean("AnonymizeUserInformations", false);
            TitleText = GetString("TitleText", "TellaLin Studio");
            TitleFont = GetFont("TitleFont", "Verdana", 22, FontStyle.Bold);
            SubTitleFont = GetFont("SubTitleFont", "Verdana", 16, FontStyle.Bold);
            InfoFont = GetFont("InfoFont", "Verdana", 10, FontStyle.Bold);
            TextFont = GetFont("TextFont", "Verdana", 12, FontStyle.Regular);
            TitleFontColor = GetColor("TitleFontColor");
            SubTitleFontColor = GetColor("SubTitleFontColor");
            InfoFontColor = GetColor("InfoFontColor");
            TextFontColor = GetColor("TextFontColor");
            
            // Width and height default to 910 by 640 for the studio window, and to 670 by 470 for
            // the project window below.
            int width = GetInteger("TpStudioWindowWidth", 910);
            int height = GetInteger("TpStudioWindowHeight", 640);
            TpStudioWindowSize = new Size(width, height);
            TpStudioWindowSizeable = GetBoolean("TpStudioWindowSizeable", false);
            TpStudioWindowFullScreen = GetBoolean("TpStudioWindowFullScreen", false);
            TpStudioWindowBackground = GetString("TpStudioWindowBackground", "background.jpg");
            
            width = GetInteger("TpProjectWindowWidth", 670);
            height = GetInteger("TpProjectWindowHeight", 470);
            TpProjectWindowSize = new Size(width, height);
            TpProjectWindowSizeable = GetBoolean("TpProjectWindowSizeable", false);
            TpProjectWindowBackground = GetString("TpProjectWindowBackground", "project.jpg");
		}

        /// <summary>
        /// Writes each property back under the same keys ReadEntries uses. Fonts go through
        /// SetFont, and colors are written as their Name so that GetColor can parse them again.
        /// </summary>
        public void Save()
        {
            WriteString("PasswordForClosing", PasswordForClosing);
            SetBoolean("AnonymizeUserInformations", AnonymizeUserInformations);
            WriteString("TitleText", TitleText);
            SetFont("TitleFont", TitleFont);
            SetFont("SubTitleFont", SubTitleFont);
            SetFont("InfoFont", InfoFont);
            SetFont("TextFont", TextFont);
            WriteString("TitleFontColor", TitleFontColor.Name);
            WriteString("SubTitleFontColor", SubTitleFontColor.Name);
            WriteString("InfoFontColor", InfoFontColor.Name);
            WriteString("TextFontColor", TextFontColor.Name);
            SetInteger("TpStudioWindowWidth", TpStudioWindowSize.Width);
            SetInteger("TpStudioWindowHeight", TpStudioWindowSize.Height);
            SetBoolean("TpStudioWindowSizeable", TpStudioWindowSizeable);
            SetBoolean("TpStudioWindowFullScreen", TpStudioWindowFullScreen);
            WriteString("TpStudioWindowBackground", TpStudioWindowBackground);
            SetInteger("TpProjectWindowWidth", TpProjectWindowSize.Width);
            SetInteger("TpProjectWindowHeight", TpProjectWindowSize.Height);
            SetBoolean("TpProjectWindowSizeable", TpProjectWindowSizeable);
            WriteString("TpProjectWindowBackground", TpProjectWindowBackground);
            
		}

        public string PasswordForClosing
		{
			get
			{
				return passwordForClosing;
			}

			set
			{
				passwordForClosing = value;
			}
		}

        public bool AnonymizeUserInformations
		{
			get
			{
				return anonymizeUserInformations;
			}

			set
			{
				anonymizeUserInformations = value;
			}
		}

        public Font TitleFont
        {
            get
            {
                return titleFont;
            }

            set
            {
                titleFont = value;
            }
        }

        public Color TitleFontColor
        {
            get
            {
                return titleFontColor;
            }

            set
            {
                titleFontColor = value;
            }
        }

        public Font SubTitleFont
        {
            get
            {
                return subTitleFont;
            }

            set
            {
                subTitleFont = value;
            }
        }

        public Color SubTitleFontColor
        {
            get
            {
                return subTitleFontColor;
            }

            set
            {
                subTitleFontColor = value;
            }
        }

        public Font InfoFont
        {
            get
            {
                return infoFont;
            }

            set
            {
                infoFont = value;
            }
        }

        public Color InfoFontColor
        {
            get
            {
                return infoFontColor;
            }

            set
            {
                infoFontColor = value;
            }
        }

        public Font TextFont
        {
            get
            {
                return textFont;
            }

            set
            {
                textFont = value;
            }
        }

        public Color TextFontColor
        {
            get
            {
                return textFontColor;
            }

            set
            {
                textFontColor = value;
            }
        }

        public Size TpStudioWindowSize
        {
            get
            {
                return tpStudioWindowSize;
            }

            set
            {
                tpStudioWindowSize = value;
            }
        }

        public bool TpStudioWindowSizeable
        {
            get
            {
                return tpStudioWindowSizeable;
            }

            set
            {
                tpStudioWindowSizeable = value;
            }
        }

        public bool TpStudioWindowFullScreen
        {
            get
            {
                return tpStudioWindowFullScreen;
            }

            set
            {
                tpStudioWindowFullScreen = value;
            }
        }

        public string TpStudioWindowBackground
        {
            get
            {
                return tpStudioWindowBackground;
            }

            set
            {
                tpStudioWindowBackground = value;
            }
        }

        public Size TpProjectWindowSize
        {
            get
            {
                return tpProjectWindowSize;
            }

            set
            {
                tpProjectWindowSize = value;
            }
        }

        public bool TpProjectWindowSizeable
        {
            get
            {
                return tpProjectWindowSizeable;
            }

            set
            {
                tpProjectWindowSizeable = value;
            }
        }

        public string TpProjectWindowBackground
        {
            get
            {
                return tpProjectWindowBackground;
            }

            set
            {
                tpProjectWindowBackground = value;
            }
        }

        public string TitleText
        {
            get
            {
                return titleText;
            }

            set
            {
                titleText = value;
            }
        }		
	}
}
