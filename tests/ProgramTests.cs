/*
 * Runs Program.Main once, in the static constructor, with capacity 3, sixty-four targets at 100 m
 * and one at 25 m, and keeps the console output. Each fact then looks for its own lines in that
 * shared text. Run points Console at a fresh StringWriter and leaves it there.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    public class ProgramTests
    {
        // Colliders last, so this run goes first: 64 far targets fill the buffer before the near one.
        static readonly string Output;
        static ProgramTests() => Output = Run(Enumerable.Repeat("100", 64).Prepend("3").Append("25").ToArray());

        static string Run(params string[] args)
        {
            var output = new StringWriter();
            Console.SetOut(output);
            Example.Program.Main(args);
            return output.ToString();
        }

        [Fact]
        public void PluginStartRegistersTheBundleBesideItsDll() => Assert.Contains(Path.Combine(AppContext.BaseDirectory, "infernal_dragon"), Output);

        [Fact]
        public void AimingSkipsTheGunAndFindsTheNearestTargetPastAFullBuffer() => Assert.Contains("reflex zero distance: 50.400013\ndot at 24.4992 m, scale 0.003735\n", Output);

        [Fact]
        public void MagazineFillsOneDefaultClassPerRound()
        {
            Assert.Contains("loading pattern: Tracer, Tracer, Tracer\n", Output);
            // A capacity of -1 still parses, so Main must fail later with OverflowException; this
            // run also adds its objects to the static scene, after the run above.
            Assert.Throws<OverflowException>(() => Run("-1"));
        }
    }
}
