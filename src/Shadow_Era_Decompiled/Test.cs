/// <summary>
/// Card script whose Init sets nothing, so every field on its parent card keeps its existing value.
/// </summary>
public class EmptyCard : SpecificCard
{
    public override void Init()
    {
    }
}
