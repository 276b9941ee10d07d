using System;

/// <summary>
/// 起動画面の画像番号
/// </summary>
public enum BootImageID
{
	loadBg,
	title2,
	loadAnime,
	loadAnime2,
	frameBg,
	gage,
	gagebar,
}
