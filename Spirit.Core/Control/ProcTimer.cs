/*
 * A System.Timers.Timer whose ProcTick handlers never overlap. Each Elapsed stops the timer and
 * runs ProcTick, then restarts it only if Start was called with no Stop since. The next interval
 * therefore counts from the end of each handler run.
 */
using System.ComponentModel;
using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;

namespace Spirit.Core.Control
{
	/// <summary>
	/// Description of Timer.
	/// </summary>
	public class ProcTimer : Timer
	{
		//该标志用于控制，停止时是否需要启动
		private bool running = false;
		
		/// <summary>
		/// 依次执行将Tick触发器换成自定义触发器ProcTick
		/// </summary>
		[Category("时间触发时间")]
		[Description("顺序执行时间触发器")]
		public event ElapsedEventHandler ProcTick;
		
		public ProcTimer()
		{
			InitializeComponent();
		}
		
		void InitializeComponent(){
			base.Elapsed += new ElapsedEventHandler(ProcTimer_Elapsed);
		}
		
		private void ProcTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			//暂停触发
			base.Stop();
			//使用临时对象，保证线程安全
			ElapsedEventHandler timerTick = ProcTick;
			if (timerTick != null)
				timerTick(sender, e);
            
			// A Stop call inside a ProcTick handler clears running, so the timer stays stopped
			// after that run.
			if(running){
			//处理完成重启
					base.Start();        
			}
		}
		
		/// <summary>
		/// Start and Stop hide the base methods with new, so calls made through a Timer reference
		/// skip the running flag.
		/// </summary>
		public new void Start(){
			running= true;
			base.Start();
		}
		
		public new void Stop(){
			running= false;
			base.Stop();
		}
	}
}
