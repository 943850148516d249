using UnityEngine;

/// <summary>
/// The level-up banner: shown as ThongBaoSuccessScript shows its banner (setRun, and endRun as an
/// animation event), under a static of its own.
/// </summary>
public class LevelUpScript : ThongBaoSuccessScript {

	public static new LevelUpScript mThongBao;

	void Awake () 
	{
		mThongBao=this;
	}
}
