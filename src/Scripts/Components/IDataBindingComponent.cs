/// <summary>
/// Component contract with paired Bind and Unbind calls, taking no arguments.
/// </summary>
public interface IDataBindingComponent
{
    void Bind();
    void Unbind();
}
