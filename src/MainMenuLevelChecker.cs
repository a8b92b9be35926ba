/*
 * Runs in the main menu's Awake. When UpdateController reports an update to "v1.3", it grants 2500
 * money as an UpdateBonus. It then checks three track groups: forest (6 to 10), yellowforest (11
 * to 15) and hell (16 to 20). If a group's first track is not Disabled, it unlocks that group's
 * block and opens any Disabled tracks among the group's next four tracks. Tracks in other states
 * are left alone.
 */
using UnityEngine;

public class MainMenuLevelChecker : MonoBehaviour
{	

	void Awake()
	{
		CheckForUpdate130();
	}
	
	void CheckForUpdate130()
	{
		if(UpdateController.IsVersionUpdatedTo("v1.3"))
		{
			Singletone<MoneyController>.instance.AddMoney(2500, ST_MoneyRewardType.UpdateBonus);
			
			TrackTemplate tr;
			tr = SA_Singleton<TracksConfig>.instance.GetTrackTemplate (Track.Track6);
			// Only the group's first track decides this. For example, if Track6 is Open, Track7 is
			// Disabled and Track8 is Open, then forest is unlocked, Track7 becomes Open and Track8
			// is unchanged.
			if(tr.state != TrackState.Disabled)
			{
				Singletone<PlayerData>.instance.UnlockBlock(TrackBlocks.forest);
				
				tr = SA_Singleton<TracksConfig>.instance.GetTrackTemplate (Track.Track7);
				if(tr.state == TrackState.Disabled)
					tr.state = TrackState.Open;
				tr = SA_Singleton<TracksConfig>.instance.GetTrackTemplate (Track.Track8);
				if(tr.state == TrackState.Disabled)
					tr.state = TrackState.Open;
				tr = SA_Singleton<TracksConfig>.instance.GetTrackTemplate (Track.Track9);
				if(tr.state == TrackState.Disabled)
					tr.state = TrackState.Open;
				tr = SA_Singleton<TracksConfig>.instance.GetTrackTemplate (Track.Track10);
				if(tr.state == TrackState.Disabled)
					tr.state = TrackState.Open;
			}
			
			// Each group is checked independently, so yellowforest can open even when Track6 is
			// Disabled.
			tr = SA_Singleton<TracksConfig>.instance.GetTrackTemplate (Track.Track11);
			if(tr.state != TrackState.Disabled)
			{
				Singletone<PlayerData>.instance.UnlockBlock(TrackBlocks.yellowforest);
				
				tr = SA_Singleton<TracksConfig>.instance.GetTrackTemplate (Track.Track12);
				if(tr.state == TrackState.Disabled)
					tr.state = TrackState.Open;
				tr = SA_Singleton<TracksConfig>.instance.GetTrackTemplate (Track.Track13);
				if(tr.state == TrackState.Disabled)
					tr.state = TrackState.Open;
				tr = SA_Singleton<TracksConfig>.instance.GetTrackTemplate (Track.Track14);
				if(tr.state == TrackState.Disabled)
					tr.state = TrackState.Open;
				tr = SA_Singleton<TracksConfig>.instance.GetTrackTemplate (Track.Track15);
				if(tr.state == TrackState.Disabled)
					tr.state = TrackState.Open;
			}
			tr = SA_Singleton<TracksConfig>.instance.GetTrackTemplate (Track.Track16);
			if(tr.state != TrackState.Disabled)
			{
				Singletone<PlayerData>.instance.UnlockBlock(TrackBlocks.hell);
				
				tr = SA_Singleton<TracksConfig>.instance.GetTrackTemplate (Track.Track17);
				if(tr.state == TrackState.Disabled)
					tr.state = TrackState.Open;
				tr = SA_Singleton<TracksConfig>.instance.GetTrackTemplate (Track.Track18);
				if(tr.state == TrackState.Disabled)
					tr.state = TrackState.Open;
				tr = SA_Singleton<TracksConfig>.instance.GetTrackTemplate (Track.Track19);
				if(tr.state == TrackState.Disabled)
					tr.state = TrackState.Open;
				tr = SA_Singleton<TracksConfig>.instance.GetTrackTemplate (Track.Track20);
				if(tr.state == TrackState.Disabled)
					tr.state = TrackState.Open;
			}			
		}
	}
}
