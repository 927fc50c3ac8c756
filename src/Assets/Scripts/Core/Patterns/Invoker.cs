/*
 * Holds one command and runs it on Execute. With none set, nothing happens.
 */
using UnityEngine;

class Invoker
{
    private ICommand command;

    public Invoker()
    { }
    public void SetCommand(ICommand cmd)
    {
        command = cmd;
    }
    public void Execute()
    {
        if (command != null)
        {
            command.Execute();
        }
    }
}
