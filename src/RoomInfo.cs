/*
 * Plain room record whose constructor sets every string field except name to empty.
 */
using UnityEngine;

public class RoomInfo
{
    public string stringID;
    public string name;
    public string testRoom;
    public string imgPath;
    public string hoverImgPath;
    private GameObject goRoom;

    public RoomInfo()
    {
        stringID="";
        imgPath = "";
        hoverImgPath = "";
        testRoom="";
    }
}
