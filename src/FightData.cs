/*
 * Singleton store of combat data: a list of PVE enemy sides plus a single player side, a PVP enemy
 * side and a tower enemy side, each a FightDataCtrl of fighters and stats. Each Init method only
 * replaces the stored reference, so the fields stay null until set.
 */
using System.Collections.Generic;
using UnityEngine;

public class FightData : HxSingleton<FightData>
{
    public List<FightDataCtrl> enemyPVEFightDatas;
    public FightDataCtrl playerFightDatas;
    public FightDataCtrl enemyPVPFightDatas;

    public FightDataCtrl enemyTowerFightDatas;

    /// <summary>
    /// The caller's list object itself is kept, so later changes the caller makes to it show up
    /// here.
    /// </summary>
    public void InitPVEEnemyData(List<FightDataCtrl> datas)
    {
        enemyPVEFightDatas = datas;
    }

    public void InitPlayerData(FightDataCtrl data)
    {
        playerFightDatas = data;
    }

    public void InitPVPEnemyData(FightDataCtrl data)
    {
        enemyPVPFightDatas = data;
    }

    public void InitTowerEnemyData(FightDataCtrl data)
    {
        enemyTowerFightDatas = data;
    }
}

public class FightDataCtrl
{
    public List<Fighter> fighters;
    public int power;
    public int skill;
    public int intelligence;
    public float doubleAttack = 1;

}
