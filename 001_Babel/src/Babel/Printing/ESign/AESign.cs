/*
 * Base form that lays out printable signature pages. Subclasses add text lines, underlines and a
 * signature area, and the class breaks them into fixed-size panels stored as pages. While the
 * pages are shown one by one through GetPage, a screen copy of each page is taken, and Finish
 * stacks these copies into one PNG per delivery in the eSign Actual folder. Layout must end with
 * CompleteLayout, otherwise the panel being filled never joins the pages. Static helpers name,
 * rename, read and rotate these image files across the Actual, New, Old and Oldest folders.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Vallalor.Utils;
using Vallalor.Utils.Logger;
using System.Drawing;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using System.Globalization;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.CustomControls;
using System.Runtime.InteropServices;
using System.Collections;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using Path = System.IO.Path;

namespace Vallalor.Babel.Printing.ESign
{
    #region AESign
    public abstract class AESign : Form, IESign
    {
        #region constants
        [DllImport("coredll.dll")]
        public static extern int BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, uint dwRop);

        /// <summary>
        /// The GDI raster operation that copies source pixels straight to the destination.
        /// </summary>
        private const int SRCCOPY = 0xCC0020;

        [DllImport("coredll.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        private static string eSignFolder = "eSign";
        private static string eSignActualFolder = "Actual";
        private static string eSignNewFolder = "New";
        private static string eSignOldFolder = "Old";
        private static string eSignOldestFolder = "Oldest";
        private static string eSignNewNumber = "new";
        /// <summary>
        /// Every signature image, whether for a delivery or for the new placeholder, gets this
        /// extension, though GetImageAsByteArray returns JPEG bytes.
        /// </summary>
        private static string extension = ".PNG";

        #endregion

        #region variables
        private Panel actPanel = null;
        private List<BabelLabel> actLine = new List<BabelLabel>();
        private int actPanelCursor = 0;
        private int actLineHeight = 0;
        private const int infoTextLines = 3;
        private const int nameLines = 2;
        
        /// <summary>
        /// The page size and screen offsets below are pixel values multiplied by the scale factor
        /// in the constructor.
        /// </summary>
        private Size panelSize;
        private int scrOffsetX;
        private int scrOffsetY;
        private int signaturePanelHeight;
        private int clearButtonOffset;
        
        private List<Panel> pages = new List<Panel>();
        protected Delivery delivery = null;
        private string name;
        protected CultureInfo cultureInfo = null;

        private int clearButtonSize = 231;
        private int leftBorder = 3;
        private int scaleFactor = 1;
        private int underLineCharacters = 40;
        private string underLine = string.Empty;

        /// <summary>
        /// Screen copies of shown pages, keyed by zero-based page index; Finish reads them in key
        /// order.
        /// </summary>
        private Hashtable bmpHash = new Hashtable();

        #endregion

        #region RessourceManager
        protected BabelResourceManager manager = BabelResourceManager.Instance;
        #endregion

        #region Shared Instances
        protected BabelSession session = BabelSession.Instance;
        protected static readonly ILogger log = LogManager.GetLogger();
        #endregion

        #region Constructors
        public AESign(string name, Delivery delivery, CultureInfo cultureInfo)
        {
            this.WindowState = FormWindowState.Maximized;
            this.delivery = delivery;
            this.name = name;
            this.cultureInfo = cultureInfo;
            // Large screens double every layout size: a panel is 238×220 at factor 1 and 476×440
            // at factor 2, and the underline has 40 or 80 dashes.
            this.scaleFactor = GetScaleFactor();
            this.panelSize = new Size(238 * scaleFactor, 220 * scaleFactor);
            this.scrOffsetX = scaleFactor;
            this.scrOffsetY = 45 * scaleFactor;
            this.signaturePanelHeight = 115 * scaleFactor;
            this.clearButtonOffset = 5 * scaleFactor;
            for (int i = 0; i < underLineCharacters * scaleFactor; i++)
            {
                underLine += "-";
            }

        }
        #endregion

        public void DisposeForm()
        {
            // Releases every stored page with its controls, each captured bitmap, the panel still
            // being filled and the labels of an unfinished line, then disposes the form.
            foreach (Panel panel in pages)
            {
                // run through controls of panel
                foreach(Control control in panel.Controls)
                {
                    control.Dispose();
                }
                panel.Dispose();
            }

            foreach (object o in bmpHash.Values)
            {
                (o as Bitmap).Dispose();
            }

            if (actPanel != null)
            {
                foreach (Control control in actPanel.Controls)
                {
                    control.Dispose();
                }
                actPanel.Dispose();
            }

            if (actLine != null)
            {
                foreach (BabelLabel label in actLine)
                {
                    label.Dispose();
                }
            }

            this.Dispose(true);
        }

        #region public properties
        public int NumberOfPages
        {
            get{return pages.Count;}
        }
        #endregion

        #region public methods
        public Panel GetPage(int index, bool screenshot)
        {
            

            // Indexes up to Count+1 are accepted so that moving past the last page still triggers
            // a capture; only indexes below Count return a panel, and all others return null.
            if (index <= pages.Count + 1 && index >= 0)
            {
                // Moving to page index captures what is on screen, which is the page before it,
                // under index-1, replacing any older capture. With two pages, GetPage(2, true)
                // stores page 1's capture and returns null.
                if (screenshot && index > 0)
                {
                    try
                    {
                        Bitmap bmp = GetScreenShot();
                        if (bmpHash.Contains(index - 1))
                        {
                            bmpHash.Remove(index - 1);
                        }
                        bmpHash.Add(index - 1, bmp);
                    }
                    catch (Exception e)
                    {
                        // A failed capture is only logged, so that page is absent from bmpHash.
                        log.Debug("AESign - Screenshot failed:", e);
                    }
                }

                if (index < pages.Count)
                {
                    return pages[index];
                }
            }
            return null;
        }

        public void Finish()
        {
            log.Debug("AESign: Save screenshot: " + AESign.GetFileName(delivery.Number));

            if (bmpHash.Count > 0)
            {

                // The output is one panel wide and as tall as all captures together; three
                // captures at factor 1 give 238×660.
                Bitmap newImage = new Bitmap((int)panelSize.Width, (int)panelSize.Height * (bmpHash.Count));
                Graphics newImageGraphics = Graphics.FromImage(newImage);
                // Page i is drawn at y = i × panel height and read as bmpHash[i], so the keys must
                // run from 0 to Count−1 without gaps.
                for (int i = 0; i < bmpHash.Count; i++)
                {
                    Bitmap bmp = bmpHash[i] as Bitmap;
                    // The bitmap goes through a GDI handle, and DeleteObject frees that handle
                    // once the copy is drawn.
                    IntPtr hBitmap = bmp.GetHbitmap();
                    Image image = Image.FromHbitmap(hBitmap);
                    int yPos = (int)panelSize.Height * i;
                    newImageGraphics.DrawImage(image, 0, yPos);
                    bmp.Dispose();
                    image.Dispose();
                    DeleteObject(hBitmap);
                    hBitmap = IntPtr.Zero;
                }
                try
                {
                    // A failed save is logged and reported to the user with the ERROR_SAVING_ESIGN
                    // dialog.
                    newImage.Save(AESign.GetFileName(delivery.Number), ImageFormat.Png);
                }
                catch (Exception e)
                {
                    log.Debug("AESign: Saving screenshot failed: ", e);
                    Babel.Dialog.BabelDialog.Show("ERROR_SAVING_ESIGN");
                }

                newImage.Dispose();
                newImageGraphics.Dispose();

            }
            else
            {
                log.Debug("AESign: Saving screenshot failed: no bmp in hash");
            }

        }
        #endregion

        #region protected methods
        protected void AddText(string text, int width, Point location, Font font, int lines, ContentAlignment alignment)
        {
            // Width and position arrive in unscaled units and are scaled here, which is why
            // callers pass panelSize.Width / scaleFactor for full width.
            width = width * scaleFactor;
            location = new Point(location.X * scaleFactor, location.Y * scaleFactor);
            BabelLabel pageInfoLabel = new BabelLabel(text, font, lines, new Size(width, panelSize.Height), true);
            pageInfoLabel.Location = new Point(location.X, location.Y);
            pageInfoLabel.TextAlign = alignment;

            actLine.Add(pageInfoLabel);

            // The line height is the lowest label bottom: labels at y 0 with height 16 and at y 4
            // with height 14 give a line of 18.
            int heightOfText = pageInfoLabel.Height + location.Y;

            if (heightOfText > actLineHeight)
            {
                actLineHeight = heightOfText;
            }
        }

        protected void CompleteLine()
        {
			if (!PanelActive)
            {
                CreatePanel();
            }
			// If the line would pass the panel's bottom, the current panel becomes a page and the
			// line starts the next one. With cursor 200, line height 30 and panel height 220, 230
			// > 220 breaks the page and the cursor ends at 30.
			if (actLineHeight + actPanelCursor > actPanel.Size.Height)
            {
                CompleteActualPanel();
                CreatePanel();
                AddLabel2Panel();

                // A line taller than a whole panel is placed alone on its own page, which is
                // closed at once, so the next line starts a fresh panel.
                if (actLineHeight > actPanel.Size.Height)
                {
                    CompleteActualPanel();
                    ClearLine();
                    return;
                }
            }
            else
            {
                AddLabel2Panel();
            }

            actPanelCursor = actPanelCursor + actLineHeight; 
            ClearLine();
        }

        private void ClearLine()
        {
            actLine = new List<BabelLabel>();
            actLineHeight = 0;
        }

        private void AddLabel2Panel()
        {
            foreach (BabelLabel label in actLine)
            {
                // Labels carry positions relative to their line; the cursor moves them to the
                // line's place on the panel.
                label.Location = new Point(label.Location.X, label.Location.Y + actPanelCursor);
                actPanel.Controls.Add(label);
            }
        }

        protected void AddUnderLine(Font font)
        {
            AddText(underLine, (panelSize.Width / scaleFactor), new Point(0, 0), font, 1, ContentAlignment.TopLeft);
            CompleteLine();
        }

        protected void CompleteLayout()
        {
            if (PanelActive)
            {
                CompleteActualPanel();
            }
        }

        protected void AddSignaturePanel(string infoText, Font font)
        {
            // The signature always starts on a fresh page, after up to three lines of info text.
            if (PanelActive)
            {
                CompleteActualPanel();
            }
            CreatePanel();

            if (!infoText.Equals(string.Empty))
            {
                AddText(infoText, panelSize.Width / scaleFactor, new Point(0, 0), font, infoTextLines, ContentAlignment.TopCenter);
                CompleteLine();
            }
            BabelSignature signature = new BabelSignature();
            signature.Location = new Point(0, actPanelCursor);
            signature.Size = new Size(panelSize.Width, signaturePanelHeight);

            actPanel.Controls.Add(signature);
            actPanelCursor = actPanelCursor + signature.Height;

            // A name that is blank after trimming is replaced by the localized
            // ESIGN_CUSTOMER_ABSENT text.
            AddText(name.Trim().Equals(string.Empty) ? manager.GetString("ESIGN_CUSTOMER_ABSENT", this.cultureInfo) : name, panelSize.Width / scaleFactor, new Point(0, 0), font, nameLines, ContentAlignment.TopCenter);
            CompleteLine();

			BabelButton button = new BabelButton();
			button.Size = new Size(clearButtonSize * scaleFactor, button.Height * scaleFactor);

			button.Text = manager.GetString("CLEAR_SIGNATURE", cultureInfo);
			button.Location = new Point(leftBorder * scaleFactor, actPanelCursor + (clearButtonOffset*scaleFactor));

			// The button clears this page's signature control.
			button.Click += new EventHandler(signature.Clear);
			
			actPanel.Controls.Add(button);
    		// The panel stays open after the button; CompleteLayout or the next page break adds it
    		// to pages.
    		actPanelCursor = actPanelCursor + clearButtonOffset;
			actPanelCursor = actPanelCursor + button.Height;
        }

        private void CreatePanel()
        {
            actPanel = new Panel();
			actPanel.Size = panelSize;
            actPanel.Location = new Point(0, 0);
            actPanel.BackColor = HardwareType.Instance.LoadedBackgroundColor;
        }

        protected void CompleteActualPanel()
        {
            if (actPanel != null)
            {
                pages.Add(actPanel);
                ResetActualPanel();
            }
        }

        private void ResetActualPanel()
        {
            actPanel = null;
            actPanelCursor = 0;
        }

        private Bitmap GetScreenShot()
        {
            // Copies the form's on-screen pixels at the page offset into a panel-sized bitmap, so
            // the result holds whatever the form shows at call time.
            Bitmap screenShot = new Bitmap((int)panelSize.Width, (int)panelSize.Height);
            Graphics screenShotGraphics = Graphics.FromImage(screenShot);
            BitBlt(screenShotGraphics.GetHdc(), 0, 0, (int)panelSize.Width, (int)panelSize.Height, this.CreateGraphics().GetHdc(), scrOffsetX, scrOffsetY, (uint)SRCCOPY);
            screenShotGraphics.Dispose();
            return screenShot;
        }

        private static int GetScaleFactor()
        {
            return HardwareType.Instance.LargeScreen ? 2 : 1;
        }

        /// <summary>
        /// Copies an 80×17 region at (0, 27) of the given graphics into the placeholder image
        /// new.PNG at (119, 18), all scaled, and saves it back; nothing happens if that file is
        /// absent.
        /// </summary>
        public static void GetNewDeliveryScreenShot(Graphics graphics)
        {
            int scaleFactor = GetScaleFactor();
            Size deliveryNumberSize = new Size(80 * scaleFactor, 17 * scaleFactor);
            Size deliveryNumberOffset = new Size(0, 27 * scaleFactor);
            Size deliveryNrInBitmapCoords = new Size(119 * scaleFactor, 18 * scaleFactor);

            string path = AESign.GetFileName(string.Empty);
            FileInfo fi = new FileInfo(path);
            if (fi.Exists)
            {
                try
                {
                    Bitmap screenShot = new Bitmap(path);
                    Graphics screenShotGraphics = Graphics.FromImage(screenShot);
                    BitBlt(screenShotGraphics.GetHdc(), deliveryNrInBitmapCoords.Width, deliveryNrInBitmapCoords.Height, deliveryNumberSize.Width, deliveryNumberSize.Height, graphics.GetHdc(), deliveryNumberOffset.Width, deliveryNumberOffset.Height, (uint)SRCCOPY);
                    screenShot.Save(path, ImageFormat.Png);
                    screenShot.Dispose();
                    screenShotGraphics.Dispose();
                }
                catch (Exception e)
                {
                    AESign.log.Debug("AESign: Setting number of new delivery failed", e);
                }
            }
        }

        public static string GetFileName(string deliveryNumber)
        {
            string actualDeliveryFolder = AESign.GetESignPath() + eSignActualFolder + Path.DirectorySeparatorChar;
            DirectoryInfo di = new DirectoryInfo(actualDeliveryFolder);
            if (!di.Exists)
            {
                di.Create();
            }
            // An empty number or "." selects the placeholder for a delivery with no number yet,
            // Actual/new.PNG, while "4711" gives Actual/4711.PNG. The Actual folder is created on
            // demand, even for lookups.
            if (deliveryNumber.Equals(".") || deliveryNumber.Equals(string.Empty))  
            {                
                return actualDeliveryFolder + eSignNewNumber + AESign.extension;
            }
            else
            {
                return actualDeliveryFolder + deliveryNumber + AESign.extension;
            }
        }

        public static byte[] GetImageAsByteArray(string deliveryNumber, bool isNew)
        {
            byte[] bitmapData = null;
            
            if (isNew)
            {
                // For a new delivery, the placeholder is first renamed to the real number; the
                // rename lies outside the try, so an exception from it reaches the caller.
                if (deliveryNumber.Equals(string.Empty) || deliveryNumber.Equals("."))
                {
                    return null;
                }
                string junkPath = GetFileName(".");
                FileInfo junkFile = new FileInfo(junkPath);
                if (junkFile.Exists)
                {
                    junkFile.MoveTo(GetFileName(deliveryNumber));
                }
            }
                string path = GetFileName(deliveryNumber);
          
            
            try
            {
                // The stored PNG is returned re-encoded as JPEG bytes; a missing or unreadable
                // file yields null.
                Bitmap deliveryBmp = new Bitmap(path);
                MemoryStream memStream = new MemoryStream();
                deliveryBmp.Save(memStream, ImageFormat.Jpeg);
                bitmapData = memStream.ToArray();
                deliveryBmp.Dispose();
            }
            catch(System.Exception)
            {
                return null;
            }
            return bitmapData;

        }

        public static void BackupImages()
        {
            string parentPath = AESign.GetESignPath();

            String oldestFolderPath = parentPath + eSignOldestFolder + Path.DirectorySeparatorChar;
            String oldFolderPath = parentPath + eSignOldFolder + Path.DirectorySeparatorChar;
            String newFolderPath = parentPath + AESign.eSignNewFolder + Path.DirectorySeparatorChar;
            String actualFolderPath = parentPath + eSignActualFolder + Path.DirectorySeparatorChar;

            try
            {
                DirectoryInfo actualDataInfo = new DirectoryInfo(actualFolderPath);
                // Rotation happens only when Actual holds files, so repeated calls without new
                // signatures keep the older folders.
                if (!actualDataInfo.Exists || actualDataInfo.GetFiles().Length == 0)
                {
                    return;
                }

                log.Debug("AESign: image backup");
                // The steps run in a fixed order: Oldest is emptied before Old moves in, Old moves
                // before New, and New before Actual, so no folder receives files while still
                // holding its previous set. A failure is logged and stops the rotation midway.
                DirectoryInfo oldestDataInfo = new DirectoryInfo(oldestFolderPath);
                if (!oldestDataInfo.Exists)
                {
                    oldestDataInfo.Create();
                }
                DirectoryInfo oldDataInfo = new DirectoryInfo(oldFolderPath);
                if (!oldDataInfo.Exists)
                {
                    oldDataInfo.Create();
                }
                DirectoryInfo newDataInfo = new DirectoryInfo(newFolderPath);
                if (!newDataInfo.Exists)
                {
                    newDataInfo.Create();
                }
                // oldest
                foreach (FileInfo fileToDelete in oldestDataInfo.GetFiles())
                {
                    fileToDelete.Delete();
                }
                // old
                foreach (FileInfo file in oldDataInfo.GetFiles())
                {
                    string newPath = oldestFolderPath + file.Name;
                    file.MoveTo(newPath);
                }
                // new
                foreach (FileInfo file in newDataInfo.GetFiles())
                {
                    String newPath = oldFolderPath + file.Name;
                    file.MoveTo(newPath);
                }  
                // actual  to new
                foreach (FileInfo file in actualDataInfo.GetFiles())
                {
                    String newPath = newFolderPath + file.Name;
                    file.MoveTo(newPath);
                }
            }
            catch (Exception e)
            {
                log.Debug("AESign: image backup failed: ", e);
            }
        }

        public static string GetESignPath()
        {
            // Images live in an eSign folder beside the executing assembly.
            string path = Vallalor.Utils.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);

            return path + Path.DirectorySeparatorChar + eSignFolder + Path.DirectorySeparatorChar;
        }

        public static void DeleteNewDeliverySignature()
        {
            FileInfo file = new FileInfo(AESign.GetFileName(string.Empty));
            if (file.Exists)
            {
                try
                {
                    file.Delete();
                }
                catch (Exception e)
                {
                    AESign.log.Debug("AESign: file of new delivery could not be deleted", e);
                }
            }
        }

        public static string ActualFolder
        {
            get { return eSignActualFolder; }
        }

        #endregion

        #region private properties
        private bool PanelActive
        {
            get { return actPanel != null; }
        }

        protected bool PrintBarcodes
        {
            // PICK_SD_UPDATE_R3 values B and D turn on barcodes, and A and C turn on container
            // numbers; any other value enables neither.
            get { return (session.User.GetParameterValue("PICK_SD_UPDATE_R3").Equals("B") || session.User.GetParameterValue("PICK_SD_UPDATE_R3").Equals("D")); }
        }

        protected bool PrintContainerNumbers
        {
            get { return (session.User.GetParameterValue("PICK_SD_UPDATE_R3").Equals("A") || session.User.GetParameterValue("PICK_SD_UPDATE_R3").Equals("C")); }
        }
        #endregion

       
    }
    #endregion
}
