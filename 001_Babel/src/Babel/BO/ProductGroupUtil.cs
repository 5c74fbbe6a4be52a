/*
 * Keeps one shared registry of product groups, keyed by the ZZ_PRODU code of each incoming
 * ZMCT_S_PRODUCT_GROUP record. AddProductGroup creates a group the first time a code is seen and
 * appends each record's description to it. GetProductGroup looks a group up by code or by a
 * product's group code. Clear empties the registry.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO {
	/// <summary>
	/// Summary description for ProductGroupUtil.
	/// </summary>
	public class ProductGroupUtil {
		/// <summary>
		/// Created lazily on first access; the lock makes racing threads share a single instance.
		/// </summary>
		public static ProductGroupUtil Instance {
			get
			{
				lock(syncRoot)
				{
					if (instance == null)
						instance = new ProductGroupUtil();
					return instance;
				}
			}
		}

		public List<ProductGroup> GroupList {
			get {
				// Builds a new list on each call, so changing it does not change the registry.
				List<ProductGroup> list = new List<ProductGroup>();
				foreach (ProductGroup group in productGroups.Values)
					list.Add(group);
				return list;
			}
		}

		public void AddProductGroup(ZMCT_S_PRODUCT_GROUP group) {
			string key = group.ZZ_PRODU;
			// A repeated code adds another description to the existing group instead of replacing
			// it.
			if (!productGroups.ContainsKey(key))
				productGroups.Add(key, new ProductGroup(key));
			productGroups[key].AddDescription(group);
		}

		public void Clear() {
			productGroups.Clear();
		}

		public ProductGroup GetProductGroup(string gasCode) {
			if (productGroups.ContainsKey(gasCode))
				return productGroups[gasCode];
			// Unknown codes yield null rather than throwing.
			return null;
		}

		public ProductGroup GetProductGroup(Product product) {
			if (product != null) return GetProductGroup(product.ProductGroup);
			else return null;
		}

		private ProductGroupUtil() { }

		private static object syncRoot = new Object();
		private static ProductGroupUtil instance;

		private Dictionary<string, ProductGroup> productGroups = new Dictionary<string, ProductGroup>();
	}
}
