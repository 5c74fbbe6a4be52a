/*
 * Lets the user enter an analysis value and a dew point for the analysis held in
 * session.Analysing. Perform fills the view's texts, clears both inputs and routes OK/Enter to
 * OkClicked and Cancel/Escape to CancelClicked. OkClicked parses both entries, checks them against
 * the analysis result code and writes them back to the session. It then steps back in the
 * navigation history. CancelClicked clears the stored values and steps back the same way.
 */
using System;
using Vallalor.Babel.CustomControls;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.BO;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Util;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Scanner;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.View;
using Vallalor.Utils.Logger;
using Vallalor.Babel.Controls;

namespace Vallalor.Babel.Action {
	public class AnalysisEnterValuesAction : AbstractAction {
		
		private BabelResourceManager manager = BabelResourceManager.Instance;
        private BabelSession session = BabelSession.Instance;
		/// <summary>
		/// Set on each Perform; Navigate and OkClicked read it, so Perform must have run first.
		/// </summary>
		private AnalysisEnterValuesView view;

		public override void Navigate( string nextView ) {
			ScannerFactory.GetScanner().Enable(false);
			view.Hide();
			Navigator.Call( nextView ); 
		}

		public override void Perform( BabelView view ) {
			this.view = view as AnalysisEnterValuesView;
			Navigator.ActionText = manager.GetString( "ANALYSIS_ENTER_VALUES" );
			this.view.OkButtonText = manager.GetString( "OK" );
			this.view.CancelButtonText = manager.GetString( "CANCEL" );
			this.view.BarcodeLabelText = manager.GetString( "BARCODE" );
            // An untracked analysis gets an empty barcode label instead of reading
            // ScannedContainer.
            this.view.BarcodeValueLabelText = (session.Analysing.IsUntracked ? string.Empty : session.Analysing.ScannedContainer.Barcode);
			this.view.AnalysisValueLabelText = manager.GetString( "ANALYSIS_VALUE" );
			this.view.DewPointLabelText = manager.GetString( "ANALYSIS_DEW_POINT" );

			// If the same view comes back, handlers are attached only while none is registered;
			// otherwise each visit would add another OkClicked subscription.
			if ( this.view.OkButtonClicked == null ) {
				this.view.OkButtonClicked += new AnalysisEnterValuesView.OkButtonClickedEventHandler( OkClicked );
				this.view.CancelButtonClicked += new AnalysisEnterValuesView.CancelButtonClickedEventHandler( CancelClicked );
			}

			// These are plain assignments, so each Perform replaces whatever handlers the previous
			// screen installed on the Navigator.
			Navigator.EnterHandler = new Navigator.EnterActionHandler( OkClicked );
			Navigator.EscapeHandler = new Navigator.EscapeActionHandler( CancelClicked );
			
			this.view.DewPoint = string.Empty;
			this.view.AnalysisValue = string.Empty;
			this.view.SetInputFocus();
			this.view.Show();
		}

		void OkClicked() {
			// Either field empty: nothing happens and no message is shown.
			if ( view.AnalysisValue.Equals( string.Empty ) || view.DewPoint.Equals( string.Empty )) {
				return;
			}

			decimal enteredAnalysisValue = 0; 			
			decimal enteredDewPoint = 0;

			try {
				// workaround for mono bug fixed in mono 1.2.3.1 and above.
				// 'SetupInformation' is empty when you manually specify 'invariant culture'
				// which leads to an exception in 'RegExp.Match (string input, int startat)'
				string numberDecimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

				// One separator choice covers both fields: a dot after the first character of
				// either entry makes both convert dots to the current culture's separator,
				// otherwise commas are converted. Example with a ',' culture: "12.5" and "40"
				// become 12,5 and 40, giving 12.5 and dew point -40.
				if ( view.AnalysisValue.IndexOf( '.' ) > 0 || view.DewPoint.IndexOf( '.' ) > 0 ) {
					enteredAnalysisValue = decimal.Parse( view.AnalysisValue.Replace( '.', numberDecimalSeparator[0] ) );
					// The dew point is entered without sign and negated, so input 40 is checked as
					// -40.
					enteredDewPoint = - decimal.Parse( view.DewPoint.Replace( '.', numberDecimalSeparator[0] ) );
				}
				else {
					enteredAnalysisValue = decimal.Parse( view.AnalysisValue.Replace( ',', numberDecimalSeparator[0] ) );
					enteredDewPoint = - decimal.Parse( view.DewPoint.Replace( ',', numberDecimalSeparator[0] ) );
				}
			}
			catch {
				// Any parse failure shows the message for the current result code: "01" gets the
				// passing variant, every other code the scrapping variant.
				if ( session.Analysing.AnalysisResult.Equals( "01" ) ) {
					session.Analysing.ShowInvalidValue4PassingInfo();
				}
				else {
					session.Analysing.ShowInvalidValue4ScrappingInfo();
				}
				return;
			}

			// For result "01" both values must pass their checks; for "04" the entry is refused
			// when both pass, so at least one must fail. Other codes skip both checks.
			if ( session.Analysing.AnalysisResult.Equals( "01" ) && ( !( session.Analysing.IsValidAnalysisValue( enteredAnalysisValue ) && session.Analysing.IsValidDewPoint( enteredDewPoint ) ) ) ) {
				session.Analysing.ShowInvalidValue4PassingInfo();
				return;
			}
			if ( session.Analysing.AnalysisResult.Equals( "04" ) && ( session.Analysing.IsValidAnalysisValue( enteredAnalysisValue ) && session.Analysing.IsValidDewPoint( enteredDewPoint ) ) ) {
				session.Analysing.ShowInvalidValue4ScrappingInfo();
				return;
			}

			// The session keeps the entered text with ',' normalised to '.', not the parsed
			// decimals; input "12,5" and "40" is stored as "12.5" and "-40".
			session.Analysing.AnalysisValue = view.AnalysisValue.Replace( ',', '.' );
			session.Analysing.DewPoint = view.DewPoint.Replace( ',', '.' );
			session.Analysing.DewPoint = "-" + session.Analysing.DewPoint;
			Navigator.HistoryStepBack();
		}

		/// <summary>
		/// Clears both stored values so a cancelled entry leaves nothing in session.Analysing.
		/// </summary>
		public override void CancelClicked() {
			session.Analysing.AnalysisValue = string.Empty;
			session.Analysing.DewPoint = string.Empty;
            Navigator.HistoryStepBack();
		}
    }
}
