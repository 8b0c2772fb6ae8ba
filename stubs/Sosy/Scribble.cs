// Stand-in for the maker's live-blog service (EVVEVAN.Sosy): a scribble event is read from the
// file scribble/{id} under stubs/data.
using System;
using System.Collections.Generic;
using EVVEVAN.Sosy.Model;
using EVVEVAN.Stubs;

namespace EVVEVAN.Sosy.Model
{
    public enum ScribblePostType
    {
        Text,
        Image,
        Video
    }

    public class ScribbleEvent
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public List<ScribblePost> Posts { get; set; } = new List<ScribblePost>();
    }

    public class ScribblePost
    {
        public int Id { get; set; }
        public ScribblePostType Type { get; set; }
        public string Content { get; set; }
        public DateTime Created { get; set; }
    }
}

namespace EVVEVAN.Sosy.Contract
{
    public interface IScribbleService
    {
        ScribbleEvent GetEvent(int id);
    }
}

namespace EVVEVAN.Sosy
{
    public class ScribbleService : Contract.IScribbleService
    {
        public ScribbleEvent GetEvent(int id)
        {
            return StubData.Read<ScribbleEvent>("scribble", id.ToString());
        }
    }
}
