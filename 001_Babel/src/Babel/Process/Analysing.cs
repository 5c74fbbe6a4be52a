using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Resources;

namespace Vallalor.Babel.Process
{
    /// <summary>
    /// The analysis of a filled batch: the product, the analysed containers (or untracked fillings),
    /// the entered values and the result with its goods movement.
    /// </summary>
    public class Analysing
    {
        private BabelResourceManager manager = BabelResourceManager.Instance;

        private Product product;
        /// <summary>
        /// Starts empty, so BatchSize is 0 until containers are assigned.
        /// </summary>
        private List<IBatchable> container = new List<IBatchable>();
        private IContainer scannedContainer;
        private List<UntrackedFillingInfo> untrackedInfo = new List<UntrackedFillingInfo>();
        /// <summary>
        /// Unlike the other lists, this stays null until set. ResetCharacteristicValues allows for
        /// that.
        /// </summary>
        private List<AnalysisCharacteristic> analysisCharacteristics;
        private IGoodsMovement goodsMovement;

        /// <summary>
        /// The text fields start as empty strings, so their getters return no null until a caller
        /// assigns one.
        /// </summary>
        private string batchNumber = string.Empty;
        private string fillingStation = string.Empty;
        private string date = string.Empty;
        private string user = string.Empty;
        private bool isControlAnalysis = false;
        private string analysisResult = string.Empty;
        private string analysisValue = string.Empty;
        private string dewPoint = string.Empty;
        private string downgradeProduct = string.Empty;

        /// <param name="product">The analysed (full) product.</param>
        public Analysing(Product product)
        {
            this.product = product;
        }

        public Product Product
        {
            get { return product; }
        }

        public string ProductDescription
        {
            get { return product.GetProductDescription().Description; }
        }

        public Analysis Analysis
        {
            get { return product.Analysis; }
        }

        /// <summary>
        /// True for a batch filled at a filling station (it cannot be downgraded).
        /// </summary>
        public bool IsGroupFilling
        {
            // This depends only on the product's analysis type. The batch number and the filling
            // station are not checked.
            get { return product.Analysis == Analysis.FillingStationBatchAnalysis; }
        }

        /// <summary>
        /// The containers of the analysed batch.
        /// </summary>
        public List<IBatchable> Container
        {
            get { return container; }
            // Replacing the list changes BatchSize. A null value makes BatchSize throw.
            set { container = value; }
        }

        public int BatchSize
        {
            // This counts tracked containers only. Untracked fillings are not part of it.
            get { return container.Count; }
        }

        /// <summary>
        /// The container that was scanned to start the analysis.
        /// </summary>
        public IContainer ScannedContainer
        {
            get { return scannedContainer; }
            set { scannedContainer = value; }
        }

        /// <summary>
        /// The untracked fillings of the analysed batch.
        /// </summary>
        public List<UntrackedFillingInfo> UntrackedInfo
        {
            get { return untrackedInfo; }
        }

        public bool IsUntracked
        {
            // One untracked filling entry is enough to make the whole analysis untracked.
            get { return untrackedInfo.Count > 0; }
        }

        public string BatchNumber
        {
            get { return batchNumber; }
            set { batchNumber = value; }
        }

        public string FillingStation
        {
            get { return fillingStation; }
            set { fillingStation = value; }
        }

        /// <summary>
        /// Filling date of the batch.
        /// </summary>
        public string Date
        {
            get { return date; }
            set { date = value; }
        }

        /// <summary>
        /// The user who filled the batch.
        /// </summary>
        public string User
        {
            get { return user; }
            set { user = value; }
        }

        public bool IsControlAnalysis
        {
            get { return isControlAnalysis; }
            set { isControlAnalysis = value; }
        }

        /// <summary>
        /// The quality characteristics to enter (QM).
        /// </summary>
        public List<AnalysisCharacteristic> AnalysisCharacteristics
        {
            get { return analysisCharacteristics; }
            set { analysisCharacteristics = value; }
        }

        public string AnalysisResult
        {
            get { return analysisResult; }
            set { analysisResult = value; }
        }

        public string AnalysisValue
        {
            get { return analysisValue; }
            set { analysisValue = value; }
        }

        public string DewPoint
        {
            get { return dewPoint; }
            set { dewPoint = value; }
        }

        /// <summary>
        /// Number of the product the batch is downgraded to.
        /// </summary>
        public string DowngradeProduct
        {
            get { return downgradeProduct; }
            set { downgradeProduct = value; }
        }

        /// <summary>
        /// The goods movement that books the result.
        /// </summary>
        public IGoodsMovement GoodsMovement
        {
            get { return goodsMovement; }
            set { goodsMovement = value; }
        }

        /// <summary>
        /// Whether the analysis value lets the batch pass. Babel knows no limits for it: SAP checks the value.
        /// </summary>
        public bool IsValidAnalysisValue(decimal value)
        {
            // Returns true for every value, including zero and negatives. The passing and
            // scrapping messages are never triggered by this check.
            return true;
        }

        /// <summary>
        /// Whether the dew point lets the batch pass. Babel knows no limits for it: SAP checks the value.
        /// </summary>
        public bool IsValidDewPoint(decimal value)
        {
            // Returns true for every value, as for the analysis value.
            return true;
        }

        public void ShowInvalidValue4PassingInfo()
        {
            // The caption tells the user which decision was refused: passing.
            ShowInvalidValueInfo(manager.GetString("ANALYSIS_PASSED"));
        }

        public void ShowInvalidValue4ScrappingInfo()
        {
            // The caption tells the user which decision was refused: scrapping the gas and
            // content.
            ShowInvalidValueInfo(manager.GetString("SCRAP_GAS_AND_CONTENT"));
        }

        /// <summary>
        /// Clears the entered values of the characteristics (for the next container of a control analysis).
        /// </summary>
        public void ResetCharacteristicValues()
        {
            // There is nothing to reset before the characteristics are loaded.
            if (analysisCharacteristics == null)
            {
                return;
            }
            foreach (AnalysisCharacteristic characteristic in analysisCharacteristics)
            {
                // The value is cleared to an empty string, not null. Only the entered mean value
                // is cleared; the characteristics themselves stay.
                characteristic.MeanValue = string.Empty;
            }
        }

        private void ShowInvalidValueInfo(string caption)
        {
            // The message format gets one argument: both field labels joined by " / ". The caption
            // comes from the caller.
            BabelDialog.Show(string.Format(manager.GetString("ERROR_INVALID_VALUE"),
                manager.GetString("ANALYSIS_VALUE") + " / " + manager.GetString("ANALYSIS_DEW_POINT")), caption);
        }
    }
}
