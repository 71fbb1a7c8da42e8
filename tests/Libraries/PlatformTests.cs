/*
 * Checks three Generic_NET_Platform blocks: running an external command, the location of the SD
 * card folder, and joining up to eight strings.
 */
using System.Text;
using Generic_NET_Platform;
using Xunit;

namespace Pilot.Tests.Libraries
{
    public class PlatformTests
    {
        [Fact]
        public void StartProcRunsACommandAndReturnsItsOutputAndExitCode()
        {
            string output = null;
            // The exit code 3 comes back as the result and the echoed line comes back through
            // output. A command that cannot start gives int.MinValue.
            Assert.Equal(3, START_PROC_FC.__Process("sh", "-c \"echo hello; exit 3\"", ref output));
            Assert.Equal("hello\n", output);
            Assert.Equal(int.MinValue, START_PROC_FC.__Process("no-such-command", "", ref output));
        }

        [Fact]
        public void SdCardFolderLiesInTheUserProfile()
        {
            var profile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile);
            Assert.Equal(System.IO.Path.Combine(profile, "mnt/sdcard"), TWFL_ENV.SDcardDir);
        }

        [Fact]
        public void StrConcat8JoinsItsInputsIntoOut()
        {
            var block = new STR_CONCAT_8();
            block.__Init();
            block.IN1 = "ab";
            // The zero byte ends IN3, so "ignored" must not reach OUT. Unset inputs add nothing,
            // and OUT[5] must be the terminating zero after "abcde".
            block.IN3 = Encoding.ASCII.GetBytes("cd\0ignored");
            block.IN8 = "e";
            block.__Process();
            Assert.Equal("abcde", Encoding.ASCII.GetString(block.OUT, 0, 6).TrimEnd('\0'));
            Assert.Equal(0, block.OUT[5]);
        }
    }
}
