/*
 * Wraps an Orderer so that running the command asks the server to edit its order.
 */
using UnityEngine;

class EditCommand : ICommand
{
    private Orderer player;
    
    //Instance
    public EditCommand(Orderer player)
    {
        this.player = player;
    }

    #region Command behaviour
    public void Execute()
    {
        player.Edit();
    }
    #endregion
}
