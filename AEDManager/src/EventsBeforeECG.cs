/*
 * Holds an event's offset, name and sub-info list as public fields, all set by the constructor.
 */
using System.Collections.Generic;

namespace AEDManager
{
  public class EventsBeforeECG
  {
    public int Offset;
    public string EventName;
    public List<GenericSubAnn_SubInfo> SubInfo; 

    public EventsBeforeECG(int offset, string eventname, List<GenericSubAnn_SubInfo> subInfo)
    {
      Offset = offset;
      EventName = eventname;
      SubInfo = subInfo;
    }
  }
}
