using UnityEngine;

public class JoinRoom : MonoBehaviour 
{
	public string roomName;
	public string testRoomName;

	private NetworkManager networkManager;
	private TableIds tableIds;

  public bool isDisabled;
  public bool isRuleIcon;
	
	void Start()
	{
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
		// Clears the network manager's scene name when this button starts.
		networkManager.sceneName = "";
	}
	
	public void OnClick()
    {
        // Rule icons play the video for roomName instead of joining.
        if (isRuleIcon)
        {
           Debug.Log("Opening rule scene");
            GlobalRulePlayer.instance.playMenuRule(roomName);
        }
        else
        {
            Debug.Log("<color=red>Error:</color> No item located at itemIndex ");
            Debug.LogError("Join Room request: " + roomName + " test room:" + testRoomName);
            // Loads the roomName scene (a SmartFox game joins its room as the scene loads), then
            // sends game info for testRoomName when it is non-empty.
            UnityEngine.SceneManagement.SceneManager.LoadScene(roomName);
            if (testRoomName!="")
            {
                SocketHandler.Inst.SendData(SocketEventManager.Inst.SEND_GAME_INFO(testRoomName));
            }
        }
	}

}
