/// <summary>
/// Holds the secondary-objective flag, copied from the manager when constructed.
/// </summary>
[System.Serializable]
public class UnlockData
{
    public bool secondaryObjectiveComplete;

    public UnlockData(SocialMechanicManager socialManager)
    {
        secondaryObjectiveComplete = socialManager.secondaryObjectiveComplete;
    }
}
