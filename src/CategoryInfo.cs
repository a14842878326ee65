/*
 * Plain data for a lobby category. The constructor sets stringID and the image paths to empty,
 * leaves name null, and starts with no rooms.
 */
using System.Collections.Generic;
using UnityEngine;

public class CategoryInfo
{
    public string stringID;
    string testRoom;
    public string name;
    public string imgPath;
    public string hoverImgPath;
    public List<RoomInfo> rooms;

    public CategoryInfo()
    {
        stringID = "";
        imgPath = "";
        hoverImgPath = "";
        rooms = new List<RoomInfo>();
    }

	GameObject goCat;
}
