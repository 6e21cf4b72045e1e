/*
 * Tests LetterRepository's post, letter and irrigation-record queries against the database reached
 * through the shared AppFactory fixture. Each test opens one context and builds a World in it. The
 * World writes three users with active posts, an office, an operation and a farm. The test then
 * adds the letters, sends or referrals it needs and calls a single repository method. Every name
 * carries a fresh eight-character tag, and the tests filter by the ids World returns. This lets
 * rows left by other tests in the same database stay in place without matching any assertion.
 */
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Repository;
using System;
using System.Linq;
using Xunit;

namespace AutomationWeb.Tests
{
    /// <summary>
    /// The letter, irrigation-record and statement queries of LetterRepository over rows each test
    /// writes for users with posts: A creates and sends, B receives and refers, C receives the
    /// referral.
    /// </summary>
    [Collection("app")]
    public class LetterRepositoryLettersTests
    {
        /// <summary>
        /// Fixture shared by every test class in the "app" collection; each test creates its own
        /// contexts from it.
        /// </summary>
        private readonly AppFactory _app;

        public LetterRepositoryLettersTests(AppFactory app)
        {
            _app = app;
            // The program makes the schema when it starts.
            _app.Scoped(services => 0);
        }

        [Fact]
        public void JobsChartWithUserInfo_gives_each_post_with_its_active_holder_only()
        {
            // The context is disposed at the end, but nothing is deleted; later tests avoid these
            // rows only through the tag.
            using (var db = _app.NewContext())
            {
                var w = new World(db);
                // A post that nobody holds. JobsChartWithUserInfo must still return it exactly
                // once, with a null FirstName, so posts without a holder are not dropped.
                var vacant = w.Job("vacant");
                // An inactive appointment of C to JobA. Assert.Single on JobA then proves that
                // rows with StstusEntesabJob false are left out, so only A comes back.
                db.Tbl_EntesabJobs.Add(new EntesabJabUser { UserID = w.C, jobsChartID = w.JobA, StstusEntesabJob = false });
                db.SaveChanges();

                var rows = new LetterRepository(db).JobsChartWithUserInfo();

                // Filters by id because the post table also holds posts written by other tests.
                var postA = rows.Where(r => r.JobsChartID == w.JobA).ToList();
                Assert.Single(postA);
                Assert.Equal("A" + w.Tag, postA[0].FirstName);
                var postVacant = Assert.Single(rows.Where(r => r.JobsChartID == vacant));
                Assert.Null(postVacant.FirstName);
            }
        }

        [Fact]
        public void MyLetter_lists_the_letters_sent_to_the_user_only()
        {
            using (var db = _app.NewContext())
            {
                var w = new World(db);
                int toB = w.Letter(w.A, w.B, new DateTime(2024, 3, 25), read: false);
                // A second letter runs the other way. B is then the receiver of one letter and the
                // sender of another, and MyLetter must return only the first.
                int toA = w.Letter(w.B, w.A, new DateTime(2024, 3, 25), read: false);

                // The MinValue to MaxValue range admits any send date, so the date filter cannot
                // hide either letter.
                var inbox = new LetterRepository(db).MyLetter(w.B, DateTime.MinValue, DateTime.MaxValue);

                var letter = Assert.Single(inbox);
                Assert.Equal(toB, letter.LetterID);
                // The sender name is the first name, a space and the family name, e.g. "A" plus
                // the tag plus " Family".
                Assert.Equal("A" + w.Tag + " Family", letter.FullName_sender);
                Assert.Equal(w.A, letter.UserID_Sender);
            }
        }

        [Fact]
        public void ReadLetter_gives_the_letter_with_its_sender_and_receiver()
        {
            using (var db = _app.NewContext())
            {
                var w = new World(db);
                int letterId = w.Letter(w.A, w.B, new DateTime(2024, 3, 25), read: false);

                // ReadLetter takes the letter id. The subject comes from the letter row, and the
                // names and user ids come from its send row.
                var letter = new LetterRepository(db).ReadLetter(letterId);

                Assert.Equal("Subject " + w.Tag, letter.LetterSubject);
                Assert.Equal("B" + w.Tag + " Family", letter.FullName_reciver);
                Assert.Equal(w.A, letter.UserID_Sender);
                Assert.Equal(w.B, letter.UserID_recive);
            }
        }

        [Fact]
        public void Referrals_are_listed_for_the_user_who_made_them_and_the_user_who_got_them()
        {
            using (var db = _app.NewContext())
            {
                var w = new World(db);
                int abyariId = w.Abyari(w.Farm1);
                // The record is sent from A to B and then referred from B to C without approval.
                w.SendAbyari(abyariId, w.B);
                w.ReferAbyari(abyariId, w.B, w.C, approved: false);
                var repository = new LetterRepository(db);

                // ReferallAbyari lists what the user referred onward. ReciveAbyari(B) is empty
                // even though an AbyariSend to B exists, so ReciveAbyari lists received referrals
                // only.
                Assert.Equal(abyariId, Assert.Single(repository.ReferallAbyari(w.B, DateTime.MinValue, DateTime.MaxValue)).AbyariID);
                Assert.Empty(repository.ReciveAbyari(w.B, DateTime.MinValue, DateTime.MaxValue));
                var received = Assert.Single(repository.ReciveAbyari(w.C, DateTime.MinValue, DateTime.MaxValue));
                Assert.Equal("B" + w.Tag + " Family", received.FullName_sender);
                // The creator resolves to A, who both wrote the record and is the referral's
                // mainUserID.
                Assert.Equal("A" + w.Tag + " Family", received.UserInfo_CreatorLetter.FullName);
            }
        }

        [Fact]
        public void ReadAbyari_gives_the_receiver_signature_only_once_the_referral_is_approved()
        {
            using (var db = _app.NewContext())
            {
                var w = new World(db);
                int pending = w.Abyari(w.Farm1);
                // ReferAbyari leaves UserReciveSignaturID null when approved is false and sets it
                // to the receiver's id when it is true.
                w.ReferAbyari(pending, w.B, w.C, approved: false);
                int approved = w.Abyari(w.Farm1);
                w.ReferAbyari(approved, w.B, w.C, approved: true);
                var repository = new LetterRepository(db);

                var unsigned = repository.ReadAbyari(pending);
                var signed = repository.ReadAbyari(approved);

                Assert.Null(unsigned.SignatureRecive);
                // The approved row's SignatureRecive is expected to equal C's user id, while
                // SignatureCreator is expected to be A's signature path.
                Assert.Equal(w.C, signed.SignatureRecive);
                Assert.Equal("sign-a" + w.Tag + ".png", signed.SignatureCreator);
                // The creator's post name comes from the record's JobID, which World always sets
                // to JobA.
                Assert.Equal("JobA" + w.Tag, signed.JobNameCreator);
            }
        }

        /// <summary>
        /// Users A, B and C, each holding a post of their own, and a farm with its office, an
        /// operation and a contractor, all named with a tag of this test's own.
        /// </summary>
        private class World
        {
            /// <summary>
            /// The context is owned by the calling test; World only adds rows and saves them.
            /// </summary>
            private readonly ApplicationDbContex _db;

            public World(ApplicationDbContex db)
            {
                _db = db;
                // Eight hex characters from a GUID in "N" format, which has 32 hex digits and no
                // hyphens.
                Tag = Guid.NewGuid().ToString("N").Substring(0, 8);
                // Users come first so that Hold can reference their ids. The office must be saved
                // before Farm runs, because Farm reads OfficeID.
                A = User("A", "sign-a" + Tag + ".png");
                B = User("B", "sign-b" + Tag + ".png");
                C = User("C", "sign-c" + Tag + ".png");
                JobA = Job("JobA");
                Hold(A, JobA);
                Hold(B, Job("JobB"));
                Hold(C, Job("JobC"));
                var operation = new Operation { OpertionChartName = "Op" + Tag };
                var office = new Office { OfficeChartName = "Office" + Tag };
                _db.Tbl_Opertion.Add(operation);
                _db.Tbl_Office.Add(office);
                // A single save assigns generated ids to both the operation and the office.
                _db.SaveChanges();
                OperationID = operation.OpertionChartID;
                OfficeID = office.OfficeChartID;
                Farm1 = Farm("F1");
            }

            public string Tag { get; }
            public string A { get; }
            public string B { get; }
            public string C { get; }
            public int JobA { get; }
            public int OperationID { get; }
            public int OfficeID { get; }
            public int Farm1 { get; }

            /// <summary>
            /// Every call makes a new level-1 post and saves it at once so the generated id can be
            /// returned.
            /// </summary>
            public int Job(string name)
            {
                var job = new JobsChart { JobsChartName = name + Tag, JobsChartLevel = 1 };
                _db.Tbl_Jobs.Add(job);
                _db.SaveChanges();
                return job.jobsChartID;
            }

            /// <summary>
            /// The status, variety and age lookups and the main farm are saved first, so their
            /// generated ids can be copied into the planted-farm row. The returned id is what
            /// Abyari stores as IDMazraee.
            /// </summary>
            public int Farm(string number)
            {
                var main = new MazraeeAsli { NumberMazraee = number + Tag, IDOffice = OfficeID };
                var status = new MazraeeStatus { Status = "s" };
                var variteh = new Variteh { NoeeVarite = "V" };
                var sen = new Sen { NameSen = "S" };
                _db.AddRange(main, status, variteh, sen);
                _db.SaveChanges();
                var farm = new MazareeBankDashtAndAyesh
                {
                    IDMazraee = main.IDMazraee,
                    IDStatusCurrent = status.IDStatusMazaree,
                    IDVariteh = variteh.IDVariteh,
                    IDSen = sen.IDSen,
                    NumberMazraee = number + Tag,
                    HektarKeshtShodeh = 12
                };
                _db.Tbl_MazareeBankDashtAndAyesh.Add(farm);
                _db.SaveChanges();
                return farm.IDMazareeKshtShodeh;
            }

            /// <summary>
            /// Two saves are needed because the send row requires the LetterID generated by the
            /// first save. Subject and number carry the tag.
            /// </summary>
            public int Letter(string sender, string reciver, DateTime sent, bool read)
            {
                var letter = new Letter { UserID = sender, LetterSubject = "Subject " + Tag, LetterNumber = "N" + Tag, LetterCreateDate = sent, ImmediatallyStatus = 1, ClassiffaicationStatus = 1, IsInDraft = true };
                _db.Tbl_Letter.Add(letter);
                _db.SaveChanges();
                _db.Tbl_LetterSend.Add(new SendLetters { LetterID = letter.LetterID, userId_sender = sender, userId_reciver = reciver, SentLetterDate = sent, ReadType = read });
                _db.SaveChanges();
                return letter.LetterID;
            }

            public int Abyari(int farm)
            {
                // Every record is created by A under JobA and the shared operation, with DraftType
                // 2.
                var abyari = new Abyari { UserID = A, IDMazraee = farm, IDOpration = OperationID, JobID = JobA, AbyariNumber = "1403/" + Tag, YearZeraee = "1403", DraftType = 2, CreateDateAmaliyat = new DateTime(2024, 3, 25), SendSanadDate = new DateTime(2024, 3, 25) };
                _db.Tbl_Abyari.Add(abyari);
                _db.SaveChanges();
                return abyari.AbyariID;
            }

            public void SendAbyari(int abyariId, string reciver)
            {
                // The sender is always A, the record's creator.
                _db.Tbl_AbyariSend.Add(new AbyariSend { AbyariID = abyariId, userId_sender = A, userId_reciver = reciver, SentAbyariDate = new DateTime(2024, 3, 25) });
                _db.SaveChanges();
            }

            public void ReferAbyari(int abyariId, string sender, string reciver, bool approved)
            {
                // mainUserID is always A; only the referrer, the receiver and the approval flag
                // vary per call.
                _db.Tbl_AbyariReferal.Add(new AbyariReferal { AbyariID = abyariId, mainUserID = A, ReferUserID = sender, RecieveReferUserID = reciver, ReferDate = new DateTime(2024, 3, 26), statusTaeedRecive = approved, UserReciveSignaturID = approved ? reciver : null });
                _db.SaveChanges();
            }

            private string User(string name, string signature)
            {
                // Id is a new GUID string. The first name is the name plus the tag and the family
                // name is fixed, which gives the full names the tests assert.
                var user = new ApplicationUsers { Id = Guid.NewGuid().ToString(), UserName = name + Tag, UserFirstName = name + Tag, UserFamily = "Family", SignatursePath = signature };
                _db.Users.Add(user);
                _db.SaveChanges();
                return user.Id;
            }

            private void Hold(string userId, int jobId)
            {
                // An active appointment, so queries that require an active holder find this user.
                _db.Tbl_EntesabJobs.Add(new EntesabJabUser { UserID = userId, jobsChartID = jobId, StstusEntesabJob = true });
                _db.SaveChanges();
            }
        }
    }
}
