/*
 * Trades between a seller and a buyer order. The seller posts the smaller of the two quantities at
 * the buyer's price, and only after an OK reply are both quantities reduced and both orders marked
 * done.
 */
using UnityEngine;

class TransactionCommand : ICommand
{
    private Orderer seller;
    private Orderer buyer;

    //Instance
    public TransactionCommand(Orderer seller, Orderer buyer)
    {
        this.seller = seller;
        this.buyer = buyer;
    }

    #region Command behaviour
    public void Execute()
    {
        seller.Busy = true;
        int smallQty = seller.qty > buyer.qty ? buyer.qty : seller.qty;
        seller.CallBack = AfterExec;
        seller.Perform(buyer.ID, buyer.transactionID, smallQty, buyer.price);
    }
    private void AfterExec()
    {
        // Example: seller 5 and buyer 3 leave the seller with 2 and the buyer with 0.
        if (seller.qty > buyer.qty)
        {
            seller.qty -= buyer.qty;
            buyer.qty = 0;
        }
        else
        {
            buyer.qty -= seller.qty;
            seller.qty = 0;
        }
        buyer.isDone = true;
        seller.isDone = true;
    }
    #endregion
}
