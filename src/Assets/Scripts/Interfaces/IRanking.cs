/*
 * Contract for a ranking store: expose the list, insert at a position, query classic entries.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public interface IRanking {

    List<RankingItem> _Ranking { get; }
    void InsertItemOnClassic(int index, RankingItem item);

    List<RankingItem> GetClassic();
    bool IsRankedOnClassic(RankingItem item);
}
