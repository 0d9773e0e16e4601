/*
 * Sets a robot's mesh material either by list index or by matching a name built from the robot
 * type and the skin name.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkinSetter : MonoBehaviour
{
    //This method is used in RobotTurntableUI to set skins easier
    public MeshRenderer robotMesh;

    public List<Material> materials;

    public void SetSkin(string robotType, string skinName)
    {
        string matName = robotType + "_" + skinName;

        // Names match as type_skin, so Hacker and Gold give Hacker_Gold; with no match the
        // material is left unchanged.
        foreach (Material material in materials)
        {
            if(material.name == matName)
            {
                robotMesh.material = material;
                break;
            }
        }
    }

    public void SetSkin(int i)
    {
        robotMesh.material = materials[i];
    }
}
