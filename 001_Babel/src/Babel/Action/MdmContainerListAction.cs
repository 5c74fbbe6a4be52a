/*
 * Shows the master-data search results in session.SearchResults as a numbered list. Once the user
 * picks an entry by index or by checking a row, it loads that container, validates it for master
 * data maintenance and routes to the view for the container's type. Perform turns the scanner off,
 * copies the search fields from session.SearchCriterium, and chooses column titles and visible
 * columns from session.SelectedContainerType. InitData numbers the rows from 1, and OkClicked maps
 * that 1-based index back into session.SearchResults, so the list must not change between the two.
 */
#region using

using System;
using System.Collections.Generic;

using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.View;
using Vallalor.Babel.Util;
using Vallalor.Babel.Workflow.Operation.Exceptions;


#endregion

namespace Vallalor.Babel.Action
{
    public class MdmContainerListAction : AContainerAction
    {
        #region members

        private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession         session = BabelSession.Instance;

        private MdmContainerListView view;
        private Type scannedType;

        /// <summary>
        /// True when both the manufacturer cylinder number and the owner number were given in the
        /// search criterium; it decides the cylinder column layout.
        /// </summary>
        private bool completeQuery;

        #endregion

        #region IAction Members

        public override void Navigate(String nextView)
        {
            view.Hide();
            Navigator.Call(nextView);
        }

        public override void Perform(BabelView view)
        {
            this.view = view as MdmContainerListView;

            //
            // Scanner off
            //
            ScannerFactory.GetScanner().Enable(false);

            //
            // Init View with text from resource-file
            //
            Navigator.ActionText = manager.GetString("CHOOSEDATASET");

            this.view.ManufCylNumberLabelText = manager.GetString("MANUFACTURERNR");
            this.view.ManufCylNumber          = String.Empty;

            this.view.ContainerNumb = String.Empty;
            if (session.SearchCriterium != null)
            {
                this.view.ManufCylNumber    = session.SearchCriterium.ManufCylNumber;
                this.view.ContainerNumb     = session.SearchCriterium.ContainerNumb;
                completeQuery = !session.SearchCriterium.ManufCylNumber.Equals(string.Empty) && !session.SearchCriterium.ContainerNumb.Equals(string.Empty);
            }

            this.view.ContainerNumbLabelText  = manager.GetString("OWNERNR");
                                              
            this.view.FirstColumnTitle        = manager.GetString("POS");
            this.view.SecondColumnTitle       = manager.GetString("CUSTOMERNUMBER");
            this.view.ThirdColumnTitle        = manager.GetString("PRODUCT_DESC");
            this.view.FourthColumnTitle       = String.Empty;
            this.view.FifthColumnTitle        = String.Empty;
            
            this.view.OkButtonText            = manager.GetString("OK");
            this.view.CancelButtonText        = manager.GetString("END");
            this.view.Index                   = String.Empty;

            // Non-cylinder types keep the default titles set above and show the same columns; only
            // cylinders get their own layout.
            switch (session.SelectedContainerType)
            {
                case ContainerType.Bundle    :
                    scannedType = typeof(Bundle);
                    this.view.VisibleColumns(MdmContainerListView.Columns.ThirdColumn);
                    break;
                case ContainerType.Generic  :
                    scannedType = typeof(GenericContainer);
                    this.view.VisibleColumns(MdmContainerListView.Columns.ThirdColumn);
                    break;
                case ContainerType.IceBin :
                    scannedType = typeof(IceBin);
                    this.view.VisibleColumns(MdmContainerListView.Columns.ThirdColumn);
                    break;
                case ContainerType.Pallet :
                    scannedType = typeof(Pallet);
                    this.view.VisibleColumns(MdmContainerListView.Columns.ThirdColumn);
                    break;
                case ContainerType.Cylinder :
                    scannedType = typeof(Cylinder);
                    this.view.SecondColumnTitle = manager.GetString("MANUFACTURER");
                    this.view.ThirdColumnTitle = manager.GetString("OWNERNR");
                    this.view.FourthColumnTitle = manager.GetString("CAPACITY");
                    this.view.FifthColumnTitle = manager.GetString("WEIGHT");                    
                    // For a cylinder search by both numbers, capacity and weight move into the
                    // third and fourth titles, and FourthColumn is passed instead of FifthColumn.
                    if (completeQuery)
                    {
                        this.view.VisibleColumns(MdmContainerListView.Columns.FourthColumn);
                        this.view.ThirdColumnTitle = manager.GetString("CAPACITY");
                        this.view.FourthColumnTitle = manager.GetString("WEIGHT");                            
                    }
                    else
                    {
                        this.view.VisibleColumns(MdmContainerListView.Columns.FifthColumn);
                        // Otherwise the third column shows the number that was not searched for:
                        // the owner number when no owner number was given or no criterium exists,
                        // else the manufacturer number.
                        if (session.SearchCriterium == null || session.SearchCriterium.ContainerNumb.Equals(string.Empty))
                        {
                            this.view.ThirdColumnTitle = manager.GetString("OWNERNR");
                        }
                        else
                        {
                            this.view.ThirdColumnTitle = manager.GetString("MANUFACTURERNR");                                                        
                        }
                        this.view.FourthColumnTitle = manager.GetString("CAPACITY");
                        this.view.FifthColumnTitle = manager.GetString("WEIGHT");                    
                    }
                    break;
            }

            if (this.view.OkButtonClickedEvent == null)
            {
                this.view.OkButtonClickedEvent     += new MdmContainerListView.OkButtonClickedEventHandler(OkClicked);
                this.view.CancelButtonClickedEvent += new MdmContainerListView.CancelButtonClickedEventHandler(CancelClicked);
                this.view.IndexChangedEvent        += new MdmContainerListView.IndexTextBoxValueChangedEventHandler(IndexChanged);
                this.view.ItemCheckedEvent         += new MdmContainerListView.ItemCheckedEventHandler(ItemChecked);
            }

            Navigator.EscapeHandler = new Navigator.EscapeActionHandler(CancelClicked);
            Navigator.EnterHandler  = new Navigator.EnterActionHandler(OkClicked);

            // OK stays disabled until IndexChanged receives a non-empty index.
            this.view.OkEnabled = false;

            InitData();
            this.view.SetInputFocus();
            this.view.Show();
        }

        #endregion

        #region init fuction

        private void InitData()
        {
            // Clears the list and then appends rows; count starts at 1 so each row number equals
            // its position plus one in SearchResults.
            view.ClearContainer();

            int count = 1;

            foreach (SearchResult searchresult in session.SearchResults)
            {
                // SearchResultConverter formats each row according to the selected container type.
                view.AddItem(new SearchResultConverter().ConvertToStringArray(count.ToString(), searchresult, session.SelectedContainerType));
                count++;
            }
        }

        #endregion

        #region delegates

        protected void OkClicked()
        {
            if (view.ItemIsSelected)
            {
                // The index text is the 1-based row number, so row 3 reads SearchResults[2].
                int listIndex      = Int32.Parse(view.Index);

                SearchResult searchResult = session.SearchResults[listIndex - 1];

                try
                {
                    // The container is loaded by its id only; the first match is used, and an
                    // empty result ends OK with no message.
                    List<IContainer> container = session.GetContainer(String.Empty, searchResult.ContainerId, String.Empty, false);

                    if (container.Count > 0)
                    {
                        // Barcode and ScannedContainer are set before validation, so they stay set
                        // even when validation stops the OK.
                        session.Barcode = container[0].Barcode;

                        session.ScannedContainer = container[0];
                        IValidator validator = ValidatorFactory.Instance.GetValidator(session.ScannedContainer);
                        validator.Validate(Transactions.MasterdataMaintenance);
                        if (validator.HasErrors)
                        {
                            // When there are errors, UnexpectedError is put into the collection
                            // once, with empty text, before the inherited ErrorsHandled decides; a
                            // false result keeps the view open.
                            if (!validator.Errors.Contains(ValidatingError.UnexpectedError))
                            {
                                validator.Errors.Add(ValidatingError.UnexpectedError, string.Empty);
                            }
                            if (!ErrorsHandled(this, validator.Errors, Transactions.MasterdataMaintenance, session.ScannedContainer))
                            {
                                return;
                            }
                        }

                        // Stores the container in the session slot for its type and opens that
                        // type's view. Cylinders also become the testing container in a Testing
                        // transaction. They open the input view only when
                        // session.ScannedTemporaryContainer is set, and the display view
                        // otherwise.
                        switch (session.SelectedContainerType)
                        {
                            case ContainerType.Cylinder:
                                session.ScannedCylinder = container[0] as Cylinder;
                                if (session.Transaction.Transaction == Transactions.Testing)
                                {
                                    session.Testing.Container = session.ScannedCylinder;
                                }
                                if (session.ScannedTemporaryContainer != null)
                                {
                                    Navigate("mdmInputCylinderDataView");
                                }
                                else
                                {
                                    Navigate("mdmShowCylinderDataView");
                                }

                                break;
                            case ContainerType.Bundle:
                                session.ScannedBundle = container[0] as Bundle;
                                Navigate("mdmInputBundleDataView");
                                break;
                            case ContainerType.Generic:
                                session.ScannedGenericContainer = container[0] as GenericContainer;
                                Navigate("mdmInputGenericDataView");
                                break;
                            case ContainerType.IceBin:
                                session.ScannedIceBin = container[0] as IceBin;
                                Navigate("mdmInputIcebinDataView");
                                break;
                            case ContainerType.Pallet:
                                session.ScannedPallet = container[0] as Pallet;
                                Navigate("mdmInputPalletDataView");
                                break;
                        }
                    }
                }                
                catch(LegacyMappingException lme)
                {
                    // The messages in the exception's Returns are joined into one dialog; in both
                    // handlers the view stays open.
                    BabelDialog.Show(StringUtil.FormatMessages(lme.Returns));
                }
                catch (Exception ex)
                {
                    BabelDialog.Show(ex.Message);
                }
            }


        }

        /// <summary>
        /// Index changed
        /// </summary>
        protected void IndexChanged(String index)
        {
            // Any non-empty index enables OK, and the view is asked to select the matching row.
            if (!index.Equals(string.Empty))
            {
                view.OkEnabled = true;
            }
            else
            {
                view.OkEnabled = false;
            }
            view.SelectItem(index);
        }

        /// <summary>
        /// Item checked
        /// </summary>
        protected void ItemChecked(String index)
        {
            // Checking a row copies its index into the index field that OkClicked parses.
            view.Index = index;   
        }

        #endregion

        protected override void BarcodeScanned(string barcode)
        {
        }
    }
}
