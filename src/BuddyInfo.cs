/// <summary>
/// A buddy's name, robot type and secondary objective type.
/// </summary>
[System.Serializable]
public class BuddyInfo
{
    public string name;
    public Robot.RobotTypes type;
    public SecondaryObjectiveType secondObjType;
}
