/*
 * Lobby category button. SetLobby must supply the lobby and category before a click; a click then
 * resets the other selections, highlights this button, stores the category on the NetworkManager
 * and builds its game menu.
 */
using UnityEngine;

public class CategoryBtnScript : MonoBehaviour 
{
	private LobbyScript lobby;
	private CategoryInfo category;

    public void SetLobby(LobbyScript script,CategoryInfo cat)
    {
		lobby = script;
		category = cat;
    }

	public void CategoryBtnClicked()
	{
		lobby.ResetCategorySelection();
		lobby._ScrollBar.value = 1;

		if(GetComponent<UnityEngine.UI.Image>().enabled==false)
		{
			GetComponent<UnityEngine.UI.Image>().enabled = true;
		}

		FindObjectOfType<NetworkManager>().lastcat = category;
		lobby.CreateGameMenu(category);
		
	}

	public void GameBtnClicked()
	{
		Debug.Log("Write your logic here");
	}
}
