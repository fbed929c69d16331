/// <summary>
/// PhotonNet, the only value, is also gameType's default.
/// </summary>
public enum GameType {
	PhotonNet
}
