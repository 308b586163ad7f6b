/*
 * Repeats the host's insertion steps for the tests: a wrapper with a fresh kernel, then Init, then
 * the default size written into the wrapper. Each test therefore starts from a newly inserted
 * object, named Twitter1 unless told otherwise.
 */
using JalbeTro;
using LMHypKernelWrp11;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)] // the editor's context and tabs are static

namespace JalbeTro.Tests
{
    /// <summary>What the editor does when the user inserts the object on a page</summary>
    static class Editor
    {
        public static OBJTwitter Insert(string objectname = "Twitter1")
        {
            var objet = new CLMObject(new CLMKernel()) { objectname = objectname, dllname = "JalbeTro" };
            var twitter = new OBJTwitter();
            twitter.Init(objet);
            twitter.GetDefaultWH(ref objet.w, ref objet.h);
            return twitter;
        }
    }
}
