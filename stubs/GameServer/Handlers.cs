// Stand-in for the game server's logic: one short handler per task key, each computing its data
// from the request's content and a little in-memory state (props, pets, activity, team).
// Props travel as "id:count,id:count"; 401 is coins, 402 diamonds, 700 pet food, 2161 pieces of skin 161.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    public class Handlers
    {
        public const int COIN = 401, DIAMOND = 402, FOOD = 700, PIECE_161 = 2161, MAX_PET_POWER = 20;

        public readonly Dictionary<int, Func<JsonObject, JsonObject>> ByKey = new Dictionary<int, Func<JsonObject, JsonObject>>();
        private readonly Dictionary<int, int> props = new Dictionary<int, int> { { COIN, 1000 }, { DIAMOND, 100 }, { FOOD, 10 }, { PIECE_161, 5 } };
        private readonly Dictionary<int, int> petPower = new Dictionary<int, int>();
        private readonly Dictionary<int, int> activityScore = new Dictionary<int, int> { { 1, 0 } };
        private readonly System.Random random = new System.Random(7);
        private int nextUserId = 1000, teamId, teamState, score = 1000, adDiamondTimes = 5;
        private bool seasonRewarded;
        /// <summary>Ad draws and coin draws left in each box (boxId), 5 to start.</summary>
        private readonly Dictionary<int, int> videoTimes = new Dictionary<int, int>(), coinDraws = new Dictionary<int, int>();
        /// <summary>The draw pools, prop id and count: the default boxes' (token 500) and the pet boxes'.</summary>
        private static readonly int[][] pool = { new[] { COIN, 100 }, new[] { DIAMOND, 10 }, new[] { FOOD, 2 }, new[] { PIECE_161, 5 } };
        private static readonly int[][] petPool = { new[] { 4001, 1 }, new[] { FOOD, 5 }, new[] { COIN, 200 } };

        public Handlers()
        {
            ByKey[1] = Register;
            ByKey[40] = BuyShop;
            ByKey[214] = UseEgg;
            ByKey[215] = UseEgg;
            ByKey[216] = ActivityData;
            ByKey[217] = VideoCountDown;
            ByKey[218] = OperateDiamond;
            ByKey[219] = SynthesisSkin;
            ByKey[220] = FirstCharge;
            ByKey[221] = NianShouData;
            ByKey[222] = GivePetFood;
            ByKey[300] = SeasonReward;
            ByKey[301] = CreateTeam;
            ByKey[302] = req => Team(req, 1);
            ByKey[303] = req => Team(req, 0);
            ByKey[304] = req => Team(req, teamState == 1 ? 2 : teamState);
            ByKey[305] = Settlement;
        }

        private static int Int(JsonObject req, string key, int defaultValue = 0)
        {
            JsonNode node = req[key];
            return node == null ? defaultValue : (int)node.GetValue<double>();
        }

        private int Count(int propId)
        {
            int n;
            return props.TryGetValue(propId, out n) ? n : 0;
        }

        /// <summary>Adds id:count pairs to the props and returns them as a prop string.</summary>
        private string Props(params int[][] changes)
        {
            foreach (int[] c in changes)
            {
                props[c[0]] = Count(c[0]) + c[1];
            }
            return string.Join(",", changes.Select(c => c[0] + ":" + c[1]));
        }

        /// <summary>The current count of each given prop, as a prop string.</summary>
        private string Final(IEnumerable<int> ids)
        {
            return string.Join(",", ids.Distinct().Select(id => id + ":" + Count(id)));
        }

        private JsonObject Register(JsonObject req)
        {
            int userId = Int(req, "userId");
            return new JsonObject { ["userId"] = userId != 0 ? userId : nextUserId++, ["nickName"] = (string)req["nickName"] ?? "", ["finalValue"] = Final(props.Keys) };
        }

        /// <summary>Buys num draw tokens (prop 500 + shopId) at 10 diamonds each.</summary>
        private JsonObject BuyShop(JsonObject req)
        {
            int token = 500 + Int(req, "shopId"), num = Int(req, "num", 1);
            if (Count(DIAMOND) < 10 * num)
            {
                return new JsonObject { ["code"] = 0, ["changeValue"] = "", ["finalValue"] = Final(new[] { DIAMOND, token }) };
            }
            string change = Props(new[] { DIAMOND, -10 * num }, new[] { token, num });
            return new JsonObject { ["code"] = 1, ["changeValue"] = change, ["finalValue"] = Final(new[] { DIAMOND, token }) };
        }

        /// <summary>Draws num rewards from a box: openType 1 takes num tokens (eggId), 2 an ad view, 3 100 coins a draw.</summary>
        private JsonObject UseEgg(JsonObject req)
        {
            int eggId = Int(req, "eggId"), boxId = Int(req, "boxId"), num = Int(req, "num", 1), openType = Int(req, "openType", 1);
            int[] cost = openType == 1 ? new[] { eggId, num } : new[] { COIN, openType == 3 ? 100 * num : 0 };
            Dictionary<int, int> draws = openType == 2 ? videoTimes : openType == 3 ? coinDraws : null;
            int left = draws == null ? 0 : draws.GetValueOrDefault(boxId, 5);
            if (Count(cost[0]) < cost[1] || (draws != null && left < num))
            {
                throw new InvalidOperationException("box " + boxId + " can't be drawn with openType " + openType);
            }
            if (draws != null)
            {
                draws[boxId] = left -= num;
            }
            int[][] from = eggId == 500 ? pool : petPool;
            List<int[]> rewards = Enumerable.Range(0, num).Select(i => from[random.Next(from.Length)]).ToList();
            string change = cost[1] == 0 ? "" : Props(new[] { cost[0], -cost[1] });
            string reward = Props(rewards.ToArray());
            return new JsonObject
            {
                ["code"] = 1, ["boxId"] = boxId, ["openType"] = openType,
                ["lastNum"] = draws != null ? left : Count(cost[0]),
                ["changeValue"] = change, ["rewardValue"] = reward, ["exchangeValue"] = reward,
                ["finalValue"] = Final(rewards.Select(r => r[0]).Append(cost[0]).Append(COIN).Append(DIAMOND)),
            };
        }

        private JsonObject ActivityData(JsonObject req)
        {
            JsonArray list = new JsonArray();
            foreach (KeyValuePair<int, int> a in activityScore)
            {
                list.Add(new JsonObject { ["activityId"] = a.Key, ["score"] = a.Value });
            }
            return new JsonObject { ["activityList"] = list };
        }

        private JsonObject VideoCountDown(JsonObject req)
        {
            return new JsonObject { ["a_times"] = adDiamondTimes };
        }

        /// <summary>Spends num diamonds (operateType 2) or adds them for a watched video (any other type).</summary>
        private JsonObject OperateDiamond(JsonObject req)
        {
            int num = Int(req, "num");
            if (Int(req, "operateType", 1) != 2)
            {
                adDiamondTimes = Math.Max(0, adDiamondTimes - 1);
                Props(new[] { DIAMOND, num });
            }
            else if (Count(DIAMOND) >= num)
            {
                Props(new[] { DIAMOND, -num });
            }
            return new JsonObject { ["diamond"] = Count(DIAMOND), ["a_times"] = adDiamondTimes };
        }

        /// <summary>Turns 10 pieces (pieceId) into the skin with the same id less 2000.</summary>
        private JsonObject SynthesisSkin(JsonObject req)
        {
            int pieceId = Int(req, "pieceId");
            if (Count(pieceId) < 10)
            {
                return new JsonObject { ["code"] = 0, ["skinId"] = 0, ["changeValue"] = "" };
            }
            return new JsonObject { ["code"] = 1, ["skinId"] = pieceId - 2000, ["changeValue"] = Props(new[] { pieceId, -10 }) };
        }

        /// <summary>The first-charge offer: what a first payment would bring. Nothing is paid here, so nothing is given.</summary>
        private JsonObject FirstCharge(JsonObject req)
        {
            return new JsonObject { ["userId"] = Int(req, "userId"), ["rewardValue"] = DIAMOND + ":60", ["finalValue"] = Final(new[] { DIAMOND }) };
        }

        private JsonObject NianShouData(JsonObject req)
        {
            return new JsonObject { ["activityId"] = 2, ["score"] = activityScore.GetValueOrDefault(2), ["isEnd"] = false };
        }

        /// <summary>Each food (700) gives the pet 2 power, up to 20; a pet not seen before is full.</summary>
        private JsonObject GivePetFood(JsonObject req)
        {
            int petId = Int(req, "petId"), num = Math.Min(Int(req, "num", 1), Count(FOOD));
            petPower[petId] = Math.Min(MAX_PET_POWER, petPower.GetValueOrDefault(petId, MAX_PET_POWER) + 2 * num);
            string change = Props(new[] { FOOD, -num });
            return new JsonObject
            {
                ["changeValue"] = change, ["finalValue"] = Final(new[] { FOOD }),
                ["petList"] = new JsonObject { ["petId"] = petId, ["petPower"] = petPower[petId] },
            };
        }

        /// <summary>The season's reward, given once; later calls answer no reward.</summary>
        private JsonObject SeasonReward(JsonObject req)
        {
            string reward = seasonRewarded ? "" : Props(new[] { DIAMOND, 50 });
            seasonRewarded = true;
            return new JsonObject { ["seasonId"] = 1, ["score"] = score, ["rewardValue"] = reward };
        }

        /// <summary>A new idle team; while the player's team is matching, that team.</summary>
        private JsonObject CreateTeam(JsonObject req)
        {
            if (teamState != 1)
            {
                teamId++;
                teamState = 0;
            }
            return new JsonObject { ["teamId"] = teamId, ["score"] = score, ["state"] = teamState };
        }

        /// <summary>Moves the asked team to a state (0 idle, 1 matching, 2 matched).</summary>
        private JsonObject Team(JsonObject req, int state)
        {
            if (Int(req, "teamId") != teamId)
            {
                throw new ArgumentException("no team " + Int(req, "teamId"));
            }
            teamState = state;
            return new JsonObject { ["teamId"] = teamId, ["state"] = teamState, ["score"] = score };
        }

        /// <summary>A win adds 20 points and a loss takes 10; a pet in battle spends 1 power and may bring back food.</summary>
        private JsonObject Settlement(JsonObject req)
        {
            bool win = Int(req, "isWin") == 1;
            int petId = Int(req, "petId");
            score = Math.Max(0, score + (win ? 20 : -10));
            int power = petId == 0 ? 0 : petPower[petId] = Math.Max(0, petPower.GetValueOrDefault(petId, MAX_PET_POWER) - 1);
            string change = win && petId != 0 ? Props(new[] { FOOD, 1 }) : "";
            return new JsonObject
            {
                ["isWin"] = win ? 1 : 0, ["score"] = score, ["changeScore"] = win ? 20 : -10, ["petId"] = petId, ["petPower"] = power,
                ["foodFlag"] = change.Length > 0 ? 1 : 0, ["changeValue"] = change, ["finalValue"] = Final(new[] { FOOD }),
            };
        }
    }
}
