/*
 * Animates a SpriteRenderer through every sprite loaded from a Resources folder, advancing one
 * frame every delay seconds via InvokeRepeating. Loading and range setup run once, in OnAwake or
 * lazily from OnEnable. Enabling starts playback when runAtStart is set, and disabling pauses it.
 * All frame changes go through GotoFrame. Out-of-range frames wrap when looping; otherwise they
 * stop at the end and pause. isReverse flips the step direction.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class MovieClip : BaseObject {

	public string folderName = string.Empty;//图片文件夹名
	public bool isLoop = true;//循环播放
	public bool runAtStart = true;//开始运行
	public float delay = 0.024f;//播放间隔
	public int startIndex = -1;//起始帧
	public int endIndex = -1;//结束帧
	public bool isReverse = false;//倒序播放

	Object[] sprites;//图片素材
	int index = 0;//索引
	SpriteRenderer sprite;//显示对象
	int startFrame;//起始帧
	int endFrame;//结束帧
	bool isPlaying = false;//运行状态

	#region 显示对象相关
	public Color SpriteColor
	{
		get
		{
			return sprite.color;
		}
		set
		{
			sprite.color = value;
		}
	}

	#endregion

	#region 属性获取

	public int CurrentFrame{
		get{
			return index;
		}
	}
	public int TotalFrame{
		get{
			// Last valid index, not the count: 10 sprites give 9, and an empty folder gives −1.
			return sprites.Length - 1;
		}
	}
	public bool IsPlaying{
		get{
			return isPlaying;
		}
	}

	#endregion

	#region 系统调用

	protected override void OnAwake()
	{
		base.OnAwake ();
		//读取图片文件
		if(sprite==null){
			sprites = Resources.LoadAll(folderName,typeof(Sprite));
			sprite = GetComponent<SpriteRenderer>();
			// −1 for either bound means the full range, from 0 to TotalFrame.
			startFrame = startIndex == -1 ? 0 : startIndex;
			index = startFrame;
			endFrame = endIndex == -1 ? TotalFrame : endIndex;
		}
			
	}

	protected override void OnEnable ()
	{
		base.OnEnable ();
		if(sprite==null){
			OnAwake();
		}
		CheckPlay();
	}

	protected override void OnDisable ()
	{
		base.OnDisable ();
		Pause();
	}

	#endregion
	
	#region 播放控制
	void CheckPlay(){
		if(runAtStart)Play();
	}
	
	public void Play(){
		// Skips if already running, so repeated calls never stack timers; the current frame is
		// shown immediately.
		if(!IsInvoking("NextFrame")){
			isPlaying = true;
			InvokeRepeating("NextFrame",delay,delay);
			UpdateFrame();
		}
	}
	
	public void Pause(int frame=-1){
		if(IsInvoking("NextFrame")){
			isPlaying = false;
			CancelInvoke("NextFrame");
		}
		// Pause(frame) also jumps to that frame after stopping.
		if(frame!=-1){
			GotoFrame(frame);
		}
	}
	
	public void NextFrame(){
		GotoFrame(isReverse?index - 1:index+1);
	}

	public void PreFrame(){
		GotoFrame(isReverse?index + 1:index-1);
	}

	void UpdateFrame(){
		sprite.sprite = (Sprite)sprites[index];
	}
	
	void GotoFrame(int frame){
		if(frame<startFrame){
			// Stepping below the start wraps to the end when looping; with range 0–9 in reverse, 0
			// goes to 9.
			if(isLoop)frame = endFrame;
			else {
				frame = startFrame;
				Pause();
			}
		}else if(frame>endFrame){
			if(isLoop)frame = startFrame;
			else{
				frame = endFrame;
				Pause();
			}
		}
		
		index = frame;
		UpdateFrame();
	}

	#endregion

}
