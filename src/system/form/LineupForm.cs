/*
 * Shows a full-screen recommended-app panel with a "back to title" command. Init loads the layout
 * resource and the showable lineups, then starts the selection on the command slot, which sits at
 * index linups_.Length. Draw renders only the first lineup: it reveals its explanation in clip
 * steps and, once the reveal is complete, sets push_ and registers touch areas. Update then lets
 * keys cycle select_ over lineups plus the command, and confirming either opens the lineup's URL
 * or pops the form. Finish disposes the shared layout resource and unloads the lineup images.
 */
using form;
using system.lineup;

using bririlin.unity;
using bririlin.unity.io;
using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.surface;
using main;

namespace system.form
{
  public class LineupForm : MyFormBase
  {
	/// <summary>
	/// フォームID
	/// </summary>
	public const int FORMID_LINEUP = 903;

	/// <summary>
	/// type_ stays 0, which is TYPE_MAIN.
	/// </summary>
	public LineupForm() : base( LineupForm.FORMID_LINEUP ) {
	}

	public const int TYPE_MAIN = 0;

	public int type_;

	private int select_;
	private int loopCounter_;
	private int frame_;
	private LineupData[] linups_;

	private TextLayout lay_;
	private int[] clip_;
	private bool push_;

	/// <summary>
	/// Indexed by type_; each row holds the left and right soft-key label indices, and only a
	/// TYPE_MAIN row exists.
	/// </summary>
	private static readonly int[][] configData_ = new int [][]{
	  new int[]{ AppData.SOFT_NONE, AppData.SOFT_NONE }
	};

	public LineupForm(int type):base( FORMID_LINEUP ){
	type_ = type;
	select_ = 0;
	}
	
	public override string ToString() {
	return "LineupForm:" + type_;
	}

	public override bool Init() {
		base.Init();
		
		MyLineup my = MyLineup.GetInstance();
		ResourceManager res = new ResourceManager();
		resLineupLayout_ = res.SetRecordNameBits( 0 );
		resLineupLayout_.Load( Storage.Read( 3, false, "lineup_layout.dat" ), 3 );
		
		linups_ = my.GetShowableLineups();
		// Selects the command slot first, so the title command starts highlighted.
		select_ = linups_.Length;
		SetSoftlabel();
		return( true );
	}

	internal const int RESLINEUPLAY_SEB_BG = 0;
	/// <summary>
	/// Static and shared; it is loaded in Init and disposed and nulled in Finish.
	/// </summary>
	internal static ResourceManager resLineupLayout_;

	public override void Draw(Graphics g) {
	base.Draw(g);

	Font.PushLocalizeSetting( false );
	
	int[] bg = resLineupLayout_.seb[RESLINEUPLAY_SEB_BG].GetSprite( 0, 0 );
	
	int x = ( view_.GetGameWidth() - 240 ) / 2;
	int y = ( view_.GetGameHeight() - ( bg[5] + 30 ) ) / 2;
	
	g.SetColor( 255, 255, 255 );
	g.DrawString( BririlinText.LT( "オススメアプリ情報" ), 120, y - 31, 2 );
	
	g.DrawScaledImage( resLineupLayout_.img[ bg[1] ], 0, y, view_.GetGameWidth(), bg[5], bg[2], bg[3], bg[4], bg[5] );

	// linups_[0] is read unconditionally, so the list must be non-empty.
	LineupData p = linups_[0];

	g.DrawImage( p.GetImage(), x + 5, y + 9 ) ;

	int tx = x + 40 + 33;
	int ty = y + 12;

	if( select_ < linups_.Length ) {
	  if( push_ ) {
		g.SetColor( Graphics.GetColorOfRGB( 255, 187, 76 ) );
		g.FillRect( tx, ty + 22 - 26, 160, 61 );
	  }
	}

	// lay の作成
	if( lay_ == null ) {
	  string str = p.GetExplain();
	  int height	 = 58;
	  
	  lay_ = new TextLayout();
	  lay_.SetSize( 160, height );
	  lay_.SetAnchor( 34 );
	  lay_.SetColor( Graphics.GetColorOfRGB( 255, 255, 254 ) );
	  lay_.SetLineSpace( 8 );
	  lay_.SetText( str );
	  lay_.Flush();
	  
	  int h = lay_.GetHeight();
	  
	  // With a 58 px box, heights up to 36 reveal in steps of 19, 38 and 58, heights up to 46 in
	  // steps of 29 and 58, and anything taller again in 19, 38 and 58.
	  if( h <= height / 2 + 6 + 1 ) {
		clip_ = new int[]{ 19,38,58 };
	  }
	  else if( h <= height / 2 + 16 + 1 ) {
		clip_ = new int[]{ 29,58 };
	  }
	  else {
		clip_ = new int[]{ 19,38,58 };
	  }
	}
  
	// 初回は何秒か停止してから、ぬるっと出てくる
	int timer = frame_ - 10;

	
	if( timer >= 0 && lay_ != null ) {
	  // Each clip step lasts 10 frames after a 10-frame pause; with three steps, the reveal runs
	  // from frame 10 to 39 and push_ turns on at frame 40.
	  int index = timer / 10;
	  if( ! push_ && index >= clip_.Length ) {
		push_ = true;
	  }

	  if( index >= clip_.Length ) {
		index = clip_.Length - 1;
	  }
	  g.ClipRect( 0, ty - 2, view_.GetGameWidth() , clip_[index], true );
	  lay_.Draw( g, tx, ty - 2 );
	  g.PopClip();
	}
  
  
	// 選択タップ
	if( push_ ) {
	  surface.GameView.AddTouch( g, 2,
		0, y, view_.GetGameWidth(), 77,
		0x00020000 );
	}


	if( push_ ) {
	  // 決定ボタン
	  {
		int by = y + 109;

		g.SetColor( 79, 79, 79 );
		g.FillRect( x + 49, by, 148, 37 );
		g.SetColor( 217, 237, 255 );
		g.FillRect( x + 49 + 1, by + 1, 146, 1 );
		g.SetColor( 108, 167, 255 );
		g.FillRect( x + 49 + 1, by + 2, 146, 34 );
		g.SetColor( 255, 255, 254 );
		int[] cmd = DrawCommand( g, BririlinText.LT( "タイトル画面へ" ), 120, by + 14, 2,
					 select_ == linups_.Length, 5, false );

		TouchOption op = TouchOption.Create( 256 ).Margin(50,50,10,20);
		// The low bits carry the command's slot index, linups_.Length, alongside the 0x00020000
		// type handled by SetTouchValue.
		surface.GameView.AddTouch( g, 2, cmd[0], cmd[1], cmd[2], cmd[3], 0x00020000 | linups_.Length, op );
	  }
	}
  }

  public override bool Finish() {
	base.Finish();
	if( resLineupLayout_ != null ) {
	  resLineupLayout_.Dispose();
	}
	resLineupLayout_ = null;
	
	MyLineup my = MyLineup.GetInstance();
	my.UnloadImage();
	return( true );
  }

  public override bool Resume() {
	base.Resume();
	return( true );
  }

  public override bool Update() {
	base.Update();
	// The modulo wraps the counter back to 0 instead of letting it overflow.
	frame_ = ( frame_ + 1 ) % int.MaxValue;
	
	// Key input is ignored until the reveal has finished.
	if( push_ ) {
	  // The selection wraps over every lineup plus the command: with 2 lineups, m = 3, and moving
	  // back from 0 lands on 2.
	  int m = linups_.Length + 1;
	  if( canvas_.CheckKeyPulse( 131072 ) ) {
		select_ = ( select_ - 1 + m ) % m;
	  }

	  if( canvas_.CheckKeyPulse( 524288 ) ) {
		select_ = ( select_ + 1 + m ) % m;
	  }
	  if( canvas_.CheckKeyPulse( 1048576 ) ) {
		// Confirming on a lineup opens its URL and stays on this form; only the command slot pops
		// it.
		if( select_ < linups_.Length ) {
			Canvas.OpenBrowser( linups_[select_].GetURL() );
		}
		else {
		  return( Pop() );
		}
	  }
	}

	formMan_.DrawAllForms();
	SetSoftlabel();
	return( true );
  }

	/// <summary>
	/// コマンドの描画。
	/// </summary>
	public int[] DrawCommand(Graphics g, string str, int x, int y, int anchor, bool active, int margin, bool cursor) {
		return apdat_.DrawCommand(g, str, x, y, anchor, active, margin, cursor, this, loopCounter_);
	}

	/////////////////////////////////
	// アプリケーション

	public override int GetTouchValue(int type, int index) {
	  // Only the high 16 bits pick the value kind, and 0x00020000 maps to select_.
	  type = (int)(type & 0xFFFF0000L);
	  switch( type ) {

	  case 0x00020000:
		return select_;
	  }
	  return base.GetTouchValue( type, index );
	}

	public override void SetTouchValue(int type, int value) {
	  type = (int)(type & 0xFFFF0000L);
	  switch( type ) {
	  case 0x00020000:
		select_ = value;
		break;
	  default:
		base.SetTouchValue( type, value );
		break;
	  }
	}

	public override bool CheckMainWindow() {
	  return( false );
	}
	
	//--------------------------------------------------
	/**
	 * ソフトキーのラベルを設定する。
	 */
	//--------------------------------------------------
	public void SetSoftlabel() {
	  int lsk     = configData_[type_][0];
	  int rsk     = configData_[type_][1];
	  SetSoftLabel( AppData.softLabels_[lsk], AppData.softLabels_[rsk], null, null );
	}

  public override int GetHashCode() { return( base.GetHashCode() ); }
  }

}
