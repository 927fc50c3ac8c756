/*
 * Wraps an Orderer so that running the command posts its order to the server.
 */
using UnityEngine;

class OrderCommand : ICommand
{
    private Orderer player;

    //Instance
    public OrderCommand(Orderer player)
    {
        this.player = player;
    }

    #region Command behaviour
    public void Execute()
    {
        player.Send();
    }
    #endregion
}
