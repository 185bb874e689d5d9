using System;
using System.IO;

using UnityEngine;
using PlayFab;

namespace Game.Tests
{
    /// <summary>
    /// Base of the tests: the engine and PlayFab stand-ins start from nothing, and what the game
    /// logs during the test is kept in Log.
    /// </summary>
    public abstract class EngineTest : IDisposable
    {
        private readonly TextWriter _out = Console.Out;
        private readonly TextWriter _error = Console.Error;
        private readonly StringWriter _log = new StringWriter();

        protected EngineTest()
        {
            EngineLoop.Reset();
            PlayFabServerStandIn.Reset();
            Console.SetOut(_log);
            Console.SetError(_log);
        }

        protected string Log { get { return _log.ToString(); } }

        public void Dispose()
        {
            Console.SetOut(_out);
            Console.SetError(_error);
            EngineLoop.Reset();
        }
    }
}
