/*
 * Abstract MonoBehaviour base that holds the NetworkManager reference and makes subclasses handle
 * game move responses.
 */
using UnityEngine;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Responses;

public abstract class CGameManager : MonoBehaviour {
	protected NetworkManager networkManager;
	protected abstract void OnGameMoveResponse(Sfs2X.Core.BaseEvent evt);
}
