using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace MonstroLoopado2.Tests
{
    /// <summary>
    /// Plays the game through its own entry point. The console is shared by the whole process, so
    /// every test stays in this one class and xunit runs them one after another.
    /// </summary>
    public class GameTests
    {
        const string Prompt = "> Escolha uma opção > ";

        /// Runs Program.Main with the given typed lines and returns what it printed.
        static string Play(params string[] lines)
        {
            TextReader oldIn = Console.In;
            TextWriter oldOut = Console.Out;
            var output = new StringWriter();
            try
            {
                Console.SetIn(new StringReader(string.Join("\n", lines) + "\n"));
                Console.SetOut(output);
                Assembly.Load("MonstroLoopado2").EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                Console.SetIn(oldIn);
                Console.SetOut(oldOut);
            }
            return output.ToString();
        }

        /// Keeps one choice for 100 turns, each followed by the "Tecle enter" line, then quits.
        static string[] Repeat(string choice)
        {
            return Enumerable.Repeat(new[] { choice, "" }, 100).SelectMany(l => l).Append("sair").ToArray();
        }

        /// Replays a script whose door is not always locked until one run has no death.
        static string PlaySurviving(params string[] lines)
        {
            for (int i = 0; i < 200; i++)
            {
                string output = Play(lines);
                if (!output.Contains("Fim de jogo"))
                {
                    return output;
                }
            }
            throw new Exception("every run ended in a death");
        }

        [Fact]
        public void StartShowsIntroMenuAndClosedDoorBeforeTheFirstChoice()
        {
            string beforeChoice = Play("sair").Split(Prompt)[0];

            Assert.Contains("A ESCURIDÃO DA NOITE O ASSOMBRA.", beforeChoice);
            foreach (string option in new[] { "1- ABRE A PORTA", "2- FECHA A PORTA", "3- TRANCA A PORTA COM A CHAVE",
                "4- DESTRANCA A PORTA COM A CHAVE", "Digite \"sair\" para sair do jogo" })
            {
                Assert.Contains(option, beforeChoice);
            }
            Assert.Contains("A PORTA ESTÁ --> fechada\n", beforeChoice);
        }

        [Fact]
        public void EachChoiceAndDoorStatePrintsItsMessageAndSetsTheDoor()
        {
            // Choice, message and the door state shown on the next turn, covering all twelve pairs.
            var steps = new (string Choice, string Message, string Door)[]
            {
                ("2", "Ela ja está fechada", "fechada"),
                ("4", "A porta esta fechada, para destrancar, tranque a porta primeiro", "fechada"),
                ("1", "Voce abriu a porta", "aberta"),
                ("1", "A porta ja esta aberta", "aberta"),
                ("3", "A porta esta aberta, você deve fechar ela primeiro", "aberta"),
                ("4", "A porta esta aberta, não precisa destrancar", "aberta"),
                ("2", "Voce fechou a porta, ela estava aberta", "fechada"),
                ("3", "Você trancou a porta", "trancada"),
                ("1", "A porta esta trancada, você deve destrancar primeiro", "trancada"),
                ("2", "A porta está trancada, destranque ela primeiro", "trancada"),
                ("3", "A porta ja estava trancada e permanece trancada", "trancada"),
                ("4", "A porta agora está apenas fechada, ela estava trancada", "fechada"),
            };
            string[] script = steps.SelectMany(s => new[] { s.Choice, "" }).Append("sair").ToArray();

            string[] turns = PlaySurviving(script).Split(Prompt);

            for (int i = 0; i < steps.Length; i++)
            {
                Assert.Contains(steps[i].Message, turns[i + 1]);
                Assert.Contains($"A PORTA ESTÁ --> {steps[i].Door}\n", turns[i + 1]);
            }
        }

        [Fact]
        public void InvalidEntryIsRefusedAndLeavesTheDoorAsItWas()
        {
            // The door is locked first, so no event can end the game.
            string[] turns = Play("3", "", "", "", "5", "", "sair").Split(Prompt);

            Assert.StartsWith("Opção Inválida...", turns[2]);
            Assert.StartsWith("Opção Inválida...", turns[3]);
            Assert.Contains("A PORTA ESTÁ --> trancada\n", turns[2]);
            Assert.Contains("A PORTA ESTÁ --> trancada\n", turns[3]);
        }

        [Fact]
        public void EventsAreResolvedAgainstTheDoor()
        {
            string locked = Play(Repeat("3"));
            Assert.Contains("por sua sorte a porta está trancada", locked);
            Assert.Contains("Nada aconteceu... Por enquanto.", locked);
            Assert.DoesNotContain("Fim de jogo", locked);

            foreach (var (choice, death) in new[] { ("1", "Você é atacado por alguma criatura"), ("2", "Com um estrondo") })
            {
                string output = Play(Repeat(choice));
                Assert.Contains(death, output);
                // After a death the game asks for no more choices.
                Assert.DoesNotContain(Prompt, output.Substring(output.IndexOf(death)));
            }
        }

        [Fact]
        public void SairInAnyCaseQuitsWithoutTheInvalidOptionText()
        {
            foreach (string quit in new[] { "sair", "SAIR" })
            {
                string output = Play(quit);

                Assert.Contains("SAINDO.......", output);
                Assert.DoesNotContain("Opção Inválida", output);
                Assert.Equal(2, output.Split(Prompt).Length);
            }
        }
    }
}
