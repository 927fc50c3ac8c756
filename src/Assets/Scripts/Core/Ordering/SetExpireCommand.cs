/*
 * Wraps an Orderer so that running the command asks the server to expire its order.
 */
using UnityEngine;

class SetExpireCommand : ICommand
{
    private Orderer player;

    //Instance
    public SetExpireCommand(Orderer player)
    {
        this.player = player;
    }

    #region Command behaviour
    public void Execute()
    {
        player.SetExpire();
    }
    #endregion
}
