/// <summary>
/// Holds a player name and a point total, both set by the constructor.
/// </summary>
public class RankingItem {
	private int _points;
	private string _name;

	public RankingItem(string name, int points){
		this._name = name;
		this._points = points;
	}

	public int GetPoints(){
		return this._points;
	}

	public string GetName(){
		return this._name;
	}
}
