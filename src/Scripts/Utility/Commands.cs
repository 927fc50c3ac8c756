/// <summary>
/// Internal command contract: a single parameterless Execute that returns nothing.
/// </summary>
internal interface ICommand
{

    void Execute();

}
