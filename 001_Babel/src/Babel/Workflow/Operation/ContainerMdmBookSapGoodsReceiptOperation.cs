/*
 * Books one container through a GiWithoutOrderMovement for the container's plant, passes that
 * movement to the session's CompleteSorting, then clears the container's BookSapGoodsReceipt flag.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Exceptions;

namespace Vallalor.Babel.Workflow.Operation {
	public class ContainerMdmBookSapGoodsReceiptOperation {

		internal void Operate( IContainer container ) {
			BabelSession session = BabelSession.Instance;
            GiWithoutOrderMovement goodsMovement = new GiWithoutOrderMovement(container.Plant);
			goodsMovement.Add( container );
			session.CompleteSorting( goodsMovement );
            container.BookSapGoodsReceipt = false;
		}
	}
}
