/*
 * Keeps a static list of ranking entries, which InsertItem holds in descending point order and
 * trims to ten, plus the last round's points.
 */
using System.Collections.Generic;

public static class RankingClassic {
	private static int MAX_NUMBER_OF_ITEMS = 10;
	private static int _currentPoints;
	private static List<RankingItem> _Ranking = new List<RankingItem>();

	public static int GetMax(){
		return MAX_NUMBER_OF_ITEMS;
	}

	public static void AddNewItem(RankingItem item){
		_Ranking.Add(item);
	}

	public static void SetCurrentPoints(int points){
		_currentPoints = points;
	}

	public static int GetCurrentPoints(){
		return _currentPoints;
	}

	public static void InsertItem(RankingItem item){
		bool isIn = true;
		int newPoints = item.GetPoints ();
		// Inserts before the first lower score, so ties land after equal scores: inserting 30 into
		// [50, 30, 10] gives [50, 30, 30, 10]. A score below all entries is not added, and nothing
		// is added to an empty list.
		for(int i = 0; i < _Ranking.Count; i++){
			if(newPoints > _Ranking[i].GetPoints() && isIn==true){
				_Ranking.Insert(i,item);
				isIn = false;
			}
		}
		if (_Ranking.Count > MAX_NUMBER_OF_ITEMS) {
			_Ranking.RemoveAt (_Ranking.Count - 1);
		}
	}

	public static int GetSize(){
		return _Ranking.Count;
	}

	public static RankingItem GetItem(int ind){
		return _Ranking [ind];
	}

	public static bool IsRanked(RankingItem item){
		// Reads the last entry, so the list must not be empty.
		if (item.GetPoints () > _Ranking [_Ranking.Count - 1].GetPoints ()) {
			return true;
		}
		return false;
	}

	public static bool IsRanked(int points){
		if (points > _Ranking [_Ranking.Count - 1].GetPoints ()) {
			return true;
		}
		return false;
	}
}
