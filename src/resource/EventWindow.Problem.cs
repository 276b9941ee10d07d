/*
 * Runs the task list screen of an event window as a state machine on winExeNum_, advanced one step
 * per call. State 0 moves a tab (winFocus_[0], 0 or 1) and a per-tab cursor, checks a chosen
 * task's costs against the player, then acts on its move script. States 1, 3, 4 and 5 wait on a
 * short countdown or on the modal dialog_ before paying via PayProblem and going back to state 0.
 * problemFocus_ holds the selected row and problemWorkFocus_ the first of three visible rows for
 * each tab, and both must stay valid whenever problemList_ shrinks.
 */
using system;

using bririlin.unity;
using resource;
using script;

using mySystem;
using mySystem.ui;
using main;
using java.util;
namespace resource {
	public partial class EventWindow {

private bool ProProblem() {
	int prevWinExeNum_=winExeNum_;
	// State 0: browsing. Keys are read through CanvasEx, the soft labels are set again each call,
	// and a return of true goes to the caller.
	if( winExeNum_==0 ) {
			if( winFocus_[0]==1 ) {
				if( problemList_[winFocus_[0]].Size()<=0 ) {
					gc_.SetSoftLabel("",BririlinText.LT("戻る"),null,null);
				}
			} else {
				gc_.SetSoftLabel(BririlinText.LT("情報"),BririlinText.LT("戻る"),null,null);
				// A key here, on tab 0 only, pushes a profile window onto the front of
				// ap_.subEvent.
				if( CanvasEx.GetKeyD(gc_,2097152) ) {
					refreshBackImgFlag_=true;
					ap_.subEvent.InsertElementAt(CreateProfileWindow(-1),0);
				}
			}

			if( CanvasEx.GetKeyD(gc_,4194304) ) {
				return true;
			}
			
			// Tab moves clamp to 0 and 1 rather than wrapping.
			if( CanvasEx.GetKeyDtoA(gc_,65536) ) {
				winFocus_[0]=winFocus_[0]-1;
				if( winFocus_[0]<0 ) {
					winFocus_[0]=0;
				}
			}
			if( CanvasEx.GetKeyDtoA(gc_,262144) ) {
				winFocus_[0]=winFocus_[0]+1;
				if( winFocus_[0]>0 ) {
					winFocus_[0]=1;
				}
			}
			
			int lengthList_=problemList_[winFocus_[0]].Size();
			// Pulls the cursor back after the list has shrunk. On an empty list this leaves it at
			// -1, and everything below is skipped.
			if( lengthList_<=problemFocus_[winFocus_[0]] ) {
				problemFocus_[winFocus_[0]]=lengthList_-1;
			}
			if( lengthList_!=0 ) {
				if( CanvasEx.GetKeyDtoA(gc_, 131072) ) {
					// Moving up wraps to the last row. With 5 rows the cursor goes from 0 to
					// (0-1+5)%5 = 4, and the top visible row becomes 5-3 = 2, showing rows 2 to 4.
					problemFocus_[winFocus_[0]]=(problemFocus_[winFocus_[0]]-1+lengthList_)%lengthList_;
					
					if( 2<lengthList_ ) {
						if( problemFocus_[winFocus_[0]]<problemWorkFocus_[winFocus_[0]] ) {
							problemWorkFocus_[winFocus_[0]]--;
						}
						if( problemFocus_[winFocus_[0]]==lengthList_-1 ) {
							problemWorkFocus_[winFocus_[0]]=lengthList_-3;
						}
					}
					if( problemFocus_[winFocus_[0]]==0 ) {
						problemWorkFocus_[winFocus_[0]]=0;
					}
				}
				// Moving down wraps to row 0 and resets the scroll. From row 2 with top row 0, the
				// cursor goes to 3, and since 0+3-1 < 3 the top row becomes 1.
				if( CanvasEx.GetKeyDtoA(gc_ ,524288) ) {
					problemFocus_[winFocus_[0]]=(problemFocus_[winFocus_[0]]+1)%lengthList_;
					
					if( 2<lengthList_ ) {
						if( problemWorkFocus_[winFocus_[0]]+3-1<problemFocus_[winFocus_[0]] ) {
							problemWorkFocus_[winFocus_[0]]++;
						}
					}
					if( problemFocus_[winFocus_[0]]==0 ) {
						problemWorkFocus_[winFocus_[0]]=0;
					}
				}
				
				ProblemData tempProblemData=(ProblemData)problemList_[winFocus_[0]].ElementAt(problemFocus_[winFocus_[0]]);
				// The counter of the highlighted task rises once per call, and on the 11th call it
				// sets problemFirstFlag_ for that ID. The other running counters fall back to 1,
				// so they restart near zero when highlighted again. An ID at or past the array
				// length is never counted.
				for( int j=0;j<problemNewWait_.Length;j++ ) {
					if( tempProblemData.ID==j ) {
						problemNewWait_[tempProblemData.ID]++;
						if( 10<problemNewWait_[tempProblemData.ID] ) {
							ap_.problemFirstFlag_[tempProblemData.ID]=1;
						}
					} else {
						if( 0<problemNewWait_[j] ) {
							problemNewWait_[j]=1;
						}
					}
				}
				
				int[][] selScript=tempProblemData.GetMoveScript();
				bool detailFlag=false;
				int objType=0;
				int objNum=0;
				// Finds an object behind the task's move script. Entry type 5 maps to objData_
				// group 2 and type 6 to group 4, and a later match replaces an earlier one.
				for( int i=0;i<selScript.Length;i++ ) {
					int[] scriptInside=selScript[i];
					if( scriptInside[0]==5 || scriptInside[0]==6 ) {
						if( scriptInside[0]==5 ) {
							objType=2;
						}
						if( scriptInside[0]==6 ) {
							objType=4;
						}
						objNum=scriptInside[1];
						detailFlag=true;
					}
				}
				
				if( detailFlag && winFocus_[0]==1 ) {
					gc_.SetSoftLabel(BririlinText.LT("詳細"),BririlinText.LT("戻る"),null,null);
					
					if( CanvasEx.GetKeyD(gc_,2097152) ) {
						ap_.subEvent.InsertElementAt( CreateParamUp( -1
							,ap_.objData_[objType][objNum].param
							,BririlinText.LT("機材の詳細")
							,ap_.objData_[objType][objNum].name
							,false
							,ap_.objData_[objType][objNum].effectWord_
							,objType
							,objNum
							,false)
							,0
						);
						return false;
					}
				} else if( winFocus_[0]==1 ) {
					gc_.SetSoftLabel("",BririlinText.LT("戻る"),null,null);
				}

				// Confirming a task marks it as seen even when its costs fail.
				if( CanvasEx.GetKeyD(gc_,1048576) ) {
					ProblemData problemData=(ProblemData)problemList_[winFocus_[0]].ElementAt(problemFocus_[winFocus_[0]]);
					ap_.problemFirstFlag_[problemData.ID]=1;
					int[][] moveScript=problemData.GetMoveScript();
					
					// refreshBackImgFlag_ serves here as the failure marker. The first unmet cost
					// shows a dialog and stops the check. Stamina is compared against ten times
					// the listed cost: with 25 stamina and a cost of 3, 25-30 < 0 fails.
					refreshBackImgFlag_=false;
					int[][] termScript=problemData.GetTermScript();
						for( int i=0;i<termScript.Length;i++ ) {
						if( termScript[i][0]==1 ) {
							if( ap_.player.haveMoney-termScript[i][1]<0 ) {
									refreshBackImgFlag_=true;
									ap_.subEvent.InsertElementAt(CreateDialogWindow(-1,BririlinText.LT("お金がたりません"),0),0);
									break;
							}
						}
						if( termScript[i][0]==2 ) {
							if( ap_.player.stateList[8]-termScript[i][1]<0 ) {
									refreshBackImgFlag_=true;
									ap_.subEvent.InsertElementAt(CreateDialogWindow(-1,BririlinText.LT("知識がたりません"),0),0);
									break;
							}
						}
						if( termScript[i][0]==3 ) {
							if( ap_.player.physicalPoint_-termScript[i][1]*10<0 ) {
									refreshBackImgFlag_=true;
									ap_.subEvent.InsertElementAt(CreateDialogWindow(-1,BririlinText.LT("体力がたりません"),0),0);
									break;
							}
						}
						if( termScript[i][0]==4 ) {
							if( ap_.player.stateList[13]-termScript[i][1]<0 ) {
									refreshBackImgFlag_=true;
									ap_.subEvent.InsertElementAt(CreateDialogWindow(-1,BririlinText.LT("経験値がたりません"),0),0);
									break;
							}
						}
					}
					
					if( !refreshBackImgFlag_ ) {
						termScript=problemData.GetTermScript();
						// For attribute 1, move entries run in order until one returns. Type 0 and
						// types 5/6 fall through to the shared payment below.
						if( problemData.attribute==1 ) {
							int[][] moveScript2=problemData.GetMoveScript();
							foreach( int[] scriptInside2 in moveScript2 ) {
								if( scriptInside2[0]==0 ) {
									ap_.GetDataList( scriptInside2[1] );
									winExeNum_=0;
								} else if( scriptInside2[0]==1 ) {
									ap_.subEvent.InsertElementAt(CreateMove(-1) ,0);
									
									PayProblem(problemData);

									ap_.player.problemList[problemData.ID][1]++;
									// When infinity_ is 1 the task is used up: its [0] count drops
									// and it leaves the list. The cursor and top row step back
									// together and are clamped to 0.
									if( problemData.infinity_==1 ) {
										ap_.player.problemList[problemData.ID][0]-=1;
										problemList_[winFocus_[0]].RemoveElement(problemData);
										problemFocus_[winFocus_[0]]-=1;
										problemWorkFocus_[winFocus_[0]]-=1;
										if( problemFocus_[winFocus_[0]]<0 || problemWorkFocus_[winFocus_[0]]<0 ) {
											problemFocus_[winFocus_[0]]=0;
											problemWorkFocus_[winFocus_[0]]=0;
										}
									}
									
									
									winExeNum_=0;
									return true;
								} else if( scriptInside2[0]==5 || scriptInside2[0]==6 ) {
									int putType=-1;
									if( scriptInside2[0]==5 ) {
										putType=2;
									}
									if( scriptInside2[0]==6 ) {
										putType=4;
									}
									ap_.GetEventRoomObj( putType, scriptInside2[1] ,0);
									winExeNum_=0;
								} else if( scriptInside2[0]==3 ) {
									// Scans columns (k) in the outer loop and rows (j) in the
									// inner one, keeping only the first cell whose floorType_ is
									// -1. If there is none, both stay int.MinValue.
									int minPlace=int.MinValue;
									int minLevel=int.MinValue;
									for( int k=0;k<ap_.room_[0].Length;k++ ) {
										for( int j=0;j<ap_.room_.Length;j++ ) {
											if( ap_.room_[j][k].floorType_==-1 ) {
												if( minPlace==int.MinValue && minLevel==int.MinValue ) {
													minPlace=k;
													minLevel=j;
												}
											}
										}
									}
									refreshBackImgFlag_=true;
									dialog_=CreateAddRoomSelect(-1,minPlace,minLevel,0);
									// The room dialog runs in state 3, and payment waits until a
									// room is placed.
									winExeNum_=3;
									addRoomFlag_=0;
									return false;
								}
								else if( scriptInside2[0]==7 || scriptInside2[0]==8 || scriptInside2[0]==9 )
								{
									// Entry types 7, 8 and 9 select getState kinds 0, 1 and 2 for
									// the state 5 dialog.
									int num=-1;
									if( scriptInside2[0]==7 )
									{
										num=0;
									}
									if( scriptInside2[0]==8 )
									{
										num=1;
									}
									if( scriptInside2[0]==9 )
									{
										num=2;
									}
									refreshBackImgFlag_=true;
									dialog_=CreateGetState(-1,num,null);
									winExeNum_=5;
									return false;
								}
							}
						} else if( problemData.attribute==0 ) {
							int[][] moveScript2=problemData.GetMoveScript();
							for( int cnt=0;cnt<moveScript2.Length;cnt++ ) {
								int[] scriptInside2=moveScript2[cnt];
								if( scriptInside2[0]==0 ) {
									problemTransCount_=0;
									// Starts the countdown of state 1. The costs are paid below in
									// this same call, and DecideProblem acts later on
									// problemTransData_.
									problemTransPoint_=termScript[cnt][1];
									problemTransData_=problemData;
									winExeNum_=1;
								}
								if( scriptInside2[0]==4 ) {
									refreshBackImgFlag_=true;
									dialog_=CreateGrowAssi(-1);
									winExeNum_=4;
									return false;
								}
							}
						}

						// This shared tail runs for every confirmed task that did not return
						// above.
						moveScript=problemData.GetMoveScript();

						PayProblem(problemData);

						ap_.player.problemList[problemData.ID][1]++;
						if( problemData.infinity_==1 ) {
							ap_.player.problemList[problemData.ID][0]-=1;
							problemList_[winFocus_[0]].RemoveElement(problemData);
							problemFocus_[winFocus_[0]]-=1;
							problemWorkFocus_[winFocus_[0]]-=1;
							if( problemFocus_[winFocus_[0]]<0 || problemWorkFocus_[winFocus_[0]]<0 ) {
								problemFocus_[winFocus_[0]]=0;
								problemWorkFocus_[winFocus_[0]]=0;
							}
						}

						if( problemFocus_[winFocus_[0]]<0 ) {
							winFocus_[0]=0;
						}
						if( problemFocus_[winFocus_[0]]>=problemList_[winFocus_[0]].Size() ) {
							problemFocus_[winFocus_[0]]=problemList_[winFocus_[0]].Size()-1;
						}
					} else {
						winExeNum_=0;
					}
				}
			}
		} else if( winExeNum_==1 ) {
			problemTransCount_++;
			if( 8<problemTransCount_ ) {
				DecideProblem();
			}
		} else if(winExeNum_==3) {
			// States 3, 4 and 5 poll dialog_ every call until Process() returns true.
			if( dialog_.Process() ) {
				// An addRoomFlag_ of 0 means a room was placed. In that case the task's costs are
				// paid and it is used up and removed, and any other result just returns to the list.
				if( dialog_.addRoomFlag_==0 ) {
					ProblemData tempProblemData=(ProblemData)problemList_[winFocus_[0]].ElementAt(problemFocus_[winFocus_[0]]);
					ap_.player.problemList[tempProblemData.ID][0]--;
					ap_.player.problemList[tempProblemData.ID][1]++;
					PayProblem(tempProblemData);
					problemList_[winFocus_[0]].RemoveElement(tempProblemData);
					problemFocus_[winFocus_[0]]--;
					problemWorkFocus_[winFocus_[0]]--;
					if( problemFocus_[winFocus_[0]]<0 || problemWorkFocus_[winFocus_[0]]<0 ) {
						problemFocus_[winFocus_[0]]=0;
						problemWorkFocus_[winFocus_[0]]=0;
					}
					dialog_=null;
					winExeNum_=0;
					return true;
				} else {
					dialog_=null;
					winExeNum_=0;
					
				}
			}
		} else if(winExeNum_==4) {
			if( dialog_.Process() ) {
				// A growUpAssiFlag_ of 0 pays and counts the task but keeps it in the list.
				if( dialog_.growUpAssiFlag_==0 ) {
					ProblemData tempProblemData=(ProblemData)problemList_[winFocus_[0]].ElementAt(problemFocus_[winFocus_[0]]);
					
					ap_.player.problemList[tempProblemData.ID][1]++;

					PayProblem(tempProblemData);

				}
				dialog_=null;
				winExeNum_=0;
			}
		} else if(winExeNum_==5) {
			if( dialog_.Process() ) {
				bool getStateFlag=false;
				if(dialog_.getStateType_==0)
				{
					// The task is removed and its [0] count set to 0 only when the player's
					// matching list for the chosen kind is empty. The costs are paid in either
					// case.
					if(ap_.player.shopPlanList_.Size()<=0)
					{
						getStateFlag=true;
					}
				}
				else if(dialog_.getStateType_==1)
				{
					if(ap_.player.shopThemeList_.Size()<=0)
					{
						getStateFlag=true;
					}
				}
				else if(dialog_.getStateType_==2)
				{
					if(ap_.player.shopStageList_.Size()<=0)
					{
						getStateFlag=true;
					}
				}
					
					ProblemData problemData=(ProblemData)problemList_[winFocus_[0]].ElementAt(problemFocus_[winFocus_[0]]);
					PayProblem(problemData);

					if(getStateFlag)
					{
						ap_.player.problemList[problemData.ID][0]=0;
						ap_.player.problemList[problemData.ID][1]++;
						problemList_[winFocus_[0]].RemoveElement(problemData);
						problemFocus_[winFocus_[0]]-=1;
						problemWorkFocus_[winFocus_[0]]-=1;
						if( problemFocus_[winFocus_[0]]<0 || problemWorkFocus_[winFocus_[0]]<0 ) {
							problemFocus_[winFocus_[0]]=0;
							problemWorkFocus_[winFocus_[0]]=0;
						}
					}
				
				dialog_=null;
				winExeNum_=0;
			}
		}
		
		// Replaces any value set earlier in this call. The flag stays true only when winExeNum_
		// changed or an open dialog asks for a redraw.
		if( prevWinExeNum_!=winExeNum_) {
			refreshBackImgFlag_=true;
		} else {
			refreshBackImgFlag_=false;
		}
		
		if( dialog_!=null && dialog_.refreshBackImgFlag_ ) {
			refreshBackImgFlag_=true;
		}
		return false;
}

	/// <summary>
	/// Pays a task's costs from its term script: money, knowledge, stamina (ten times the listed
	/// cost) and experience.
	/// </summary>
	private void PayProblem(ProblemData problemData) {
			int[][] termScript=problemData.GetTermScript();
			for( int i=0;i<termScript.Length;i++ ) {
				if( termScript[i][0]==1 ) {
					ap_.player.haveMoney-=termScript[i][1];
				}
				if( termScript[i][0]==2 ) {
					ap_.player.stateList[8]-=termScript[i][1];
				}
				if( termScript[i][0]==3 ) {
					ap_.player.physicalPoint_-=termScript[i][1]*10;
				}
				if( termScript[i][0]==4 ) {
					ap_.player.stateList[13]-=termScript[i][1];
				}
			}
	}

	/// <summary>
	/// Finishes a task after the state 1 countdown, which reaches here on the ninth call. For a
	/// move entry of type 0 it decrements problemList[ID][2], and when that drops to 0 or below it
	/// sets newFlag and redraws the counter with GetRand(gc_,6,10). It then shows a grow-up window,
	/// adds any fixed events tied to task IDs 50 to 54 and 56, and returns to state 0. A script
	/// with no type 0 entry leaves winExeNum_ at 1, so this runs again on the next call.
	/// </summary>
	private void DecideProblem() {
			ProblemData tempProblemData=problemTransData_;

			int[][] selScript=tempProblemData.GetMoveScript();
			foreach( int[] i in selScript ) {
				if( i[0]==0 ) {
					ap_.player.problemList[tempProblemData.ID][2]--;

					bool newFlag=false;
					if( ap_.player.problemList[tempProblemData.ID][2]<=0 ) {
						newFlag=true;
						ap_.player.problemList[tempProblemData.ID][2]=CanvasEx.GetRand(gc_,6,10);
					}

					refreshBackImgFlag_=true;
					ap_.subEvent.InsertElementAt( CreateGrowUpWindow(-1,tempProblemData,int.MinValue,newFlag) ,0);
					
					Vector tempWindow=new Vector();
					if( tempProblemData.ID==50 && ap_.CheckExeEvent(68) ) {
						ap_.ExeFixedEvent( tempWindow,68 );
					}
					if( tempProblemData.ID==51 && ap_.CheckExeEvent(69) ) {
						ap_.ExeFixedEvent( tempWindow,69 );
					}
					if( tempProblemData.ID==52 && ap_.CheckExeEvent(70) ) {
						ap_.ExeFixedEvent( tempWindow,70 );
					}
					if( tempProblemData.ID==53 && ap_.CheckExeEvent(71) ) {
						ap_.ExeFixedEvent( tempWindow,71 );
					}
					if( tempProblemData.ID==54 && ap_.CheckExeEvent(72) ) {
						ap_.ExeFixedEvent( tempWindow,72 );
					}
					if( tempProblemData.ID==56 && ap_.CheckExeEvent(73) ) {
						ap_.ExeFixedEvent( tempWindow,73 );
					}
					
					// Inserting at indices 0..n-1 puts the fixed event windows ahead of the
					// grow-up window while keeping their own order.
					if( 0<tempWindow.Size() ) {
						for( int j=0;j<tempWindow.Size();j++ ) {
							EventWindow tempEventWindow=(EventWindow)tempWindow.ElementAt(j);
							ap_.subEvent.InsertElementAt(tempEventWindow,j);
						}
					}
					
					winExeNum_=0;
				}
			}
}
}
}
