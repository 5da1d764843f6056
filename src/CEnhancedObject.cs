/*
 * Connects .NET events of controls and library objects to subs of the running program, found by
 * reflection and looked up in b.htSubs under lowercased "name_event" keys. AddEvents gives each
 * matching EventHandler event its own CEventSub that calls one sub. AddRunTimeEvent records the
 * object's name in htShemotAzamim, files the sub under that name and attaches MetapelEruim.
 */
using System;
using System.Collections;
using System.Reflection;

namespace Dbasic.EnhancedControls
{
	public class CHtControls : Hashtable
	{
	}
	public interface IEnhancedControl
	{
		void AddRunTimeEvent(string eventName,string subName);
	}
	public interface IStream
	{
		void Close();
	}
	public class CCompareNumbers
	{
	}
	public class CEnhancedObject
	{
		b4p b;
		public Hashtable htShemotAzamim = new Hashtable();
		public CEnhancedObject(b4p b)
		{
			this.b=b;
		}
		public object GetControlStringOrRef(string module,object nameOrControl)
		{
			// A name becomes a lowercased "__module_name" key, e.g. module "main" and "Table1"
			// give "__main_table1"; anything else is returned as it is.
			if(nameOrControl is string)
				return b.htControls["__"+module+"_"+((string)nameOrControl).ToLower(b4p.cul)];
			return nameOrControl;
		}
		/// <summary>
		/// A library object's events all lead here, so each of its event subs that exists is run.
		/// </summary>
		public void MetapelEruim(object sender,EventArgs e)
		{
			foreach(EventInfo ev in sender.GetType().GetEvents())
			{
				b4p.del0 sub=b.htSubs[htShemotAzamim[sender]+"_"+ev.Name.ToLower(b4p.cul)] as b4p.del0;
				if(sub!=null)
					sub();
			}
		}
		public void AddRunTimeEvent(object o,string name,string eventName,string subName)
		{
			htShemotAzamim[o]=name;
			// The event name is lowercased so this key matches the one MetapelEruim builds from
			// the sender's recorded name.
			b.htSubs[name+"_"+eventName.ToLower(b4p.cul)]=b.htSubs[subName];
			o.GetType().GetEvent(eventName,BindingFlags.Public|BindingFlags.Instance|BindingFlags.IgnoreCase).AddEventHandler(o,new EventHandler(MetapelEruim));
		}
		/// <summary>
		/// Connects each EventHandler event of a control to the sub named "name_event", where one exists.
		/// </summary>
		public void AddEvents(object control,string name)
		{
			foreach(EventInfo ev in control.GetType().GetEvents())
			{
				b4p.del0 sub=b.htSubs[name+"_"+ev.Name.ToLower(b4p.cul)] as b4p.del0;
				// Only EventHandler events are taken, since the handler made here is an
				// EventHandler.
				if(sub!=null && ev.EventHandlerType==typeof(EventHandler))
					ev.AddEventHandler(control,new EventHandler(new CEventSub(sub).Run));
			}
		}
		class CEventSub
		{
			b4p.del0 sub;
			public CEventSub(b4p.del0 sub)
			{
				this.sub=sub;
			}
			public void Run(object sender,EventArgs e)
			{
				sub();
			}
		}
	}
}
