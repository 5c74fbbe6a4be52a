/*
 * Turns one SearchResult into a row of display strings whose column layout depends on the
 * container type. Bundle, ice bin, pallet and generic rows hold the index, the customer number and
 * the product's description in the navigator's language. Cylinder rows take the manufacturer name
 * from the session, and the session's current search criteria decide which number column appears.
 * Any other type yields null.
 */
using System;
using System.Data;
using System.Globalization;

using Vallalor.Babel.Session;
using Vallalor.Babel.Navigation;

namespace Vallalor.Babel.BO.Util
{
	/// <summary>
	/// Hilfsklasse zum Konvertieren der <b>SearchResult</b>-Objekte in ein 
	/// DataTable-Objekt.
	/// </summary>
	public class SearchResultConverter
	{
		// for aggregate access
		private BabelSession session = BabelSession.Instance;
		
		public SearchResultConverter()
		{}

		public string[] ConvertToStringArray(string index, SearchResult result, ContainerType type)
		{
			string[] stringArr = null;
			ProductDescription description = null;
			Product product = null;
			bool fillIntoAlternativeFields = false;
	
			//Row for one company
			switch(type)
			{
				case ContainerType.Bundle: 
				case ContainerType.IceBin: 
				case ContainerType.Pallet:
				case ContainerType.Generic:
					stringArr = new string[3];
					stringArr[0] = index;
					stringArr[1] = result.CustomerNumber;
					stringArr[2] = result.MatNr;
					// Column 2 keeps the material number when the session returns no product or
					// the product has no description in the current two-letter language.
					product = session.GetProduct(result.MatNr);
					if(product != null)
					{
						description = product.GetProductDescription(Navigator.CultureInfo.TwoLetterISOLanguageName);
						if(description != null)
						{
							stringArr[2] = description.Description;
						}
					}
					break;
				case ContainerType.Cylinder:
					// When both the manufacturer cylinder number and the container number were
					// searched for, neither is shown, so the row shrinks to four columns: index,
					// manufacturer, capacity with unit, weight.
					if(!session.SearchCriterium.ManufCylNumber.Equals(string.Empty)
						&& !session.SearchCriterium.ContainerNumb.Equals(string.Empty))
					{
						stringArr = new string[4];
						fillIntoAlternativeFields = true;
					}
					else
					{
						stringArr = new string[5];
					}
					stringArr[0] = index;
					stringArr[1] = session.GetManufacturerName(result.ManufacturerId);
					if(fillIntoAlternativeFields)
					{
						stringArr[2] = result.WaterCapa + " " + result.WaterVolUnit;
						stringArr[3] = result.Weight.ToString();
					}
					else
					{
						// Shows the number that was not searched for: a search by container number
						// shows the manufacturer cylinder number, a search by manufacturer
						// cylinder number shows the container number, and with neither criterion
						// the manufacturer cylinder number is shown.
						if(session.SearchCriterium.ManufCylNumber.Equals(string.Empty))
						{
							stringArr[2] = result.ManufCylNumber;
						} 
						else
						{
							stringArr[2] = result.ContainerNumb;
						}
						stringArr[3] = result.WaterCapa + " " + result.WaterVolUnit;
						stringArr[4] = result.Weight.ToString();
					}
					break;
				default:
					break;
			}
			return stringArr;
		}
	}
}
