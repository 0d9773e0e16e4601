/// <summary>
/// The three kinds of secondary objective a buddy can have.
/// </summary>
public enum SecondaryObjectiveType
{
    Aggressor, Collector, Ghost
};
